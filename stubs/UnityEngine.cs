// Sostituto del motore Unity, che qui non gira: solo i membri che il progetto chiama,
// più il ciclo del player (Motore) che chiama gli script come fa Unity.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { HideInHierarchy = 1 }
	public enum CameraClearFlags { SolidColor = 2 }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color black { get { return new Color { a = 1 }; } }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)System.Math.Round(f); }
	}

	public static class Time
	{
		// li imposta chi fa girare la scena
		public static float time, deltaTime;
	}

	public class Object
	{
		public string name;
		public HideFlags hideFlags;
		public static implicit operator bool(Object o) { return (object)o != null; }

		// i GameObject attivi della scena
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> trovati = new List<T>();
			foreach(GameObject g in GameObject.scena)
				if(g.activeInHierarchy && g is T)
					trovati.Add(g as T);
			return trovati.ToArray();
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scena = new List<GameObject>();
		internal List<Component> componenti = new List<Component>();
		private bool attivo = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scena.Add(this);
		}
		public bool activeInHierarchy { get { return attivo && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool valore) { attivo = valore; }
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			componenti.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in componenti)
				if(c is T)
					return (T)c;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class Behaviour : Component { }
	public class GUILayer : Behaviour { }

	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags;
		public Color backgroundColor;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool sveglio, avviato;
	}

	// Il ciclo del player, parte del motore: solo in questo sostituto.
	public static class Motore
	{
		// gioca la scena per tanti secondi, un frame alla volta
		public static void Gioca(float secondi)
		{
			float fine = Time.time + secondi;
			while(Time.time < fine)
			{
				// quel che si aggiunge durante il frame entra dal prossimo
				List<MonoBehaviour> script = new List<MonoBehaviour>();
				int visibili = 0;
				foreach(GameObject g in GameObject.scena)
				{
					if(g.activeInHierarchy && g.hideFlags != HideFlags.HideInHierarchy)
						visibili++;
					foreach(Component c in g.componenti)
						if(c is MonoBehaviour)
							script.Add((MonoBehaviour)c);
				}
				// sostituto del renderer: 10 ms più 2 ms per ogni oggetto visibile
				Time.deltaTime = 0.01f + 0.002f*visibili;
				Time.time += Time.deltaTime;
				foreach(MonoBehaviour m in script)
				{
					if(!m.sveglio)
					{
						m.sveglio = true;
						Chiama(m, "Awake");
					}
				}
				foreach(MonoBehaviour m in script)
				{
					if(m.gameObject.activeInHierarchy)
					{
						if(!m.avviato)
						{
							m.avviato = true;
							Chiama(m, "Start");
						}
						Chiama(m, "Update");
					}
				}
			}
		}
		// Unity chiama per nome anche i metodi privati
		static void Chiama(MonoBehaviour m, string metodo)
		{
			MethodInfo f = m.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(f != null)
				f.Invoke(m, null);
		}
	}
}
