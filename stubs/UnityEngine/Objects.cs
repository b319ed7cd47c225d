// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Transform and
// MonoBehaviour, kept in memory for the player loop in PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Keeps the root of the target's object through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			GameObject gameObject = target as GameObject;
			Transform transform = gameObject != null ? gameObject.transform : ((Component)target).transform;
			transform.root.gameObject.kept = true;
		}
	}

	/// <summary>
	/// A new object is a root of the scene until its transform gets a parent.
	/// </summary>
	public class GameObject : Object {
		internal bool kept;
		bool active = true;
		readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)AddComponent (typeof (Transform));
			PlayerLoop.roots.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		/// <summary>
		/// A script added here gets Awake and Start at the next frame that finds its object active.
		/// </summary>
		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour) {
				PlayerLoop.scripts.Add ((MonoBehaviour)component);
			}
			return component;
		}

		/// <summary>
		/// Finds an active object by name anywhere in the scene, or by a "root/child" path.
		/// </summary>
		public static GameObject Find (string name) {
			string[] path = name.Split ('/');
			foreach (GameObject root in PlayerLoop.roots) {
				GameObject found = root.Find (path, 0, path.Length == 1);
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		GameObject Find (string[] path, int step, bool anyDepth) {
			if (!active) {
				return null;
			}
			if (name == path [step]) {
				if (step == path.Length - 1) {
					return this;
				}
				step++;
			} else if (!anyDepth) {
				return null;
			}
			for (int i = 0; i < transform.childCount; i++) {
				GameObject found = transform.GetChild (i).gameObject.Find (path, step, anyDepth);
				if (found != null) {
					return found;
				}
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 eulerAngles;

		/// <summary>
		/// Setting a parent takes a root object out of the scene's roots.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				PlayerLoop.roots.Remove (gameObject);
				parentTransform = value;
				value.children.Add (this);
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles = new Vector3 (eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo) {
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.StartCoroutine (this, routine);
		}
	}
}
