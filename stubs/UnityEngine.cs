// Stand-in for the Unity engine: only the members that src/ calls, plus Host, the engine's side that
// loads a scene and runs frames. It is not Unity; it draws nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y)
		{
			this.x = x;
			this.y = y;
			z = 0f;
		}

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Floor(float f)
		{
			return MathF.Floor(f);
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static float value
		{
			get { return (float)generator.NextDouble(); }
		}
	}

	public static class Time
	{
		public static float time;

		public static float deltaTime;
	}

	public static class Input
	{
		internal static string[] held = new string[0];

		internal static string[] heldBefore = new string[0];

		public static bool GetKey(string name)
		{
			return Array.IndexOf(held, name) >= 0;
		}

		// A key is down only in the first frame in which it is held.
		public static bool GetKeyDown(string name)
		{
			return GetKey(name) && Array.IndexOf(heldBefore, name) < 0;
		}
	}

	public class Object
	{
		public static Object Instantiate(Object original)
		{
			return Instantiate(original, ((Component)original).transform.position, Quaternion.identity);
		}

		// Copies the original's whole GameObject: each component is made by its constructor, then
		// takes the original's public fields. The copy joins the running scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Copies only this one GameObject and its components' public fields, unlike Unity,
			// which also clones child objects and serialized private fields.
			GameObject copy = new GameObject();
			copy.active = ((Component)original).gameObject.active;
			Object result = null;
			foreach (Component component in ((Component)original).gameObject.components)
			{
				Component target = component is Transform ? copy.transform : copy.AddComponent(component.GetType());
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					field.SetValue(target, field.GetValue(component));
				}
				if (component == original)
				{
					result = target;
				}
			}
			copy.transform.position = position;
			Host.objects.Add(copy);
			return result;
		}

		public static void Destroy(Object obj)
		{
			// Removes the object at once and casts it to GameObject, unlike Unity, which destroys
			// at the end of the frame and, given a component, removes only that component; here a
			// component throws InvalidCastException.
			Host.objects.Remove((GameObject)obj);
			Host.routines.RemoveAll(routine => routine.owner.gameObject == obj);
		}
	}

	public class GameObject : Object
	{
		public bool active = true;

		internal List<Component> components = new List<Component>();

		public GameObject()
		{
			AddComponent(typeof(Transform));
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public AudioSource audio
		{
			get { return (AudioSource)GetComponent(typeof(AudioSource)); }
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in gameObject.components)
			{
				if (type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	// A child keeps its offset from its parent as the parent moves.
	public class Transform : Component
	{
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		private Vector3 offset;

		private Transform parentTransform;

		private Vector3 origin
		{
			get { return parentTransform == null ? new Vector3(0f, 0f) : parentTransform.position; }
		}

		public Vector3 position
		{
			// Adds only the parent's position, unlike Unity, whose world position also follows the
			// parent's rotation and scale.
			get { return new Vector3(origin.x + offset.x, origin.y + offset.y, origin.z + offset.z); }
			set { offset = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Mesh
	{
		public Vector3[] vertices;

		public Color[] colors;

		public int[] triangles;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; } = new Mesh();
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The engine's side: the scene that runs, and one frame at a time.
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;

			public IEnumerator body;

			public float wakeTime;
		}

		// The GameObjects of the running scene; objects built but not loaded are prefabs.
		public static List<GameObject> objects = new List<GameObject>();

		internal static List<Routine> routines = new List<Routine>();

		public static void Load(params GameObject[] scene)
		{
			objects = new List<GameObject>(scene);
			routines = new List<Routine>();
		}

		// Advances time by step with the given keys held, starts each script that became live,
		// then resumes each coroutine that was running before this frame.
		public static void Frame(float step, params string[] keys)
		{
			Time.time += step;
			Time.deltaTime = step;
			Input.heldBefore = Input.held;
			Input.held = keys;
			Routine[] running = routines.ToArray();
			// Starts scripts on inactive objects too and never calls Update, unlike Unity, which
			// starts only active ones and calls Update every frame.
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour == null || behaviour.started)
					{
						continue;
					}
					behaviour.started = true;
					MethodInfo start = component.GetType().GetMethod("Start", Type.EmptyTypes);
					if (start == null)
					{
						continue;
					}
					IEnumerator body = start.Invoke(behaviour, null) as IEnumerator;
					if (body != null)
					{
						Routine routine = new Routine();
						routine.owner = behaviour;
						routine.body = body;
						routines.Add(routine);
						Resume(routine);
					}
				}
			}
			foreach (Routine routine in running)
			{
				if (routines.Contains(routine) && Time.time >= routine.wakeTime)
				{
					Resume(routine);
				}
			}
		}

		private static void Resume(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wakeTime = wait == null ? 0f : Time.time + wait.seconds;
		}
	}
}
