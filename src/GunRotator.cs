/*
 * Spins the object about its own vertical axis at 180 degrees per second until the first touch
 * drag. After that, only horizontal drags turn it, by 1.5 degrees per pixel in the opposite sign.
 */
using DG.Tweening;
using UnityEngine;

public class GunRotator : MonoBehaviour
{
    bool isRotation;
    void Start()
    {
        isRotation = true;
    }

    void Update()
    {
        if (isRotation)
        {
            transform.Rotate(new Vector3(0, -90, 0) * Time.deltaTime * 2);
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                isRotation = false;

                transform.Rotate(0, Input.GetTouch(0).deltaPosition.x * -1.5f, 0, Space.Self);

            }
        }
    }
}
