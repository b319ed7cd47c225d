/*
 * Counts the shared GameConstant.timer down each frame until the game ends, shows the remaining
 * fraction on an image fill, and sets GameConstant.timesUp once when time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Image timeFilled;
    private float timeDivider;
    private bool GoChecker;
   
    // Start is called before the first frame update
    void Start()
    {
        GoChecker = true;
        // The starting time is the divisor for the fill, so 60 seconds with 15 left gives 0.25.
        timeDivider = GameConstant.timer;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameConstant.isEnd == false)
        {
            if (GameConstant.timer > 0)
            {
                GameConstant.timer -= Time.deltaTime;
                timeFilled.fillAmount = GameConstant.timer / timeDivider;
            }
            else if (GameConstant.timer <= 0 && GoChecker == true)
            {
                // Cleared so timesUp is set only on the first frame at zero.
                GoChecker = false;
                GameConstant.timesUp = true;
            }
            
        }
    }
}
