// Stand-in for the Unity engine (not Unity itself): the objects, components and scripts of a scene,
// with only the members that the game's scripts, the example and the tests use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag="Untagged";
		public readonly Transform transform;
		readonly List<Component> components=new List<Component>();

		public GameObject (string name)
		{
			this.name=name;
			transform=AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent==null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			if(component is MonoBehaviour script && activeInHierarchy)
			{
				script.Enable();
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Showing an object wakes its scripts (the first time) and enables them, and so for its
		/// children that are active themselves.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was=activeInHierarchy;
			activeSelf=value;
			if(!was && activeInHierarchy)
			{
				Enable();
			}
		}

		void Enable ()
		{
			foreach(MonoBehaviour script in GetComponents<MonoBehaviour>())
			{
				script.Enable();
			}
			foreach(Transform child in transform.children.ToArray())
			{
				if(child.gameObject.activeSelf)
				{
					child.gameObject.Enable();
				}
			}
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on each script of the object that takes
		/// no argument or one of the value's type.
		/// </summary>
		public void SendMessage (string methodName, object value=null)
		{
			bool received=false;
			foreach(MonoBehaviour script in GetComponents<MonoBehaviour>())
			{
				received|=script.Call(methodName,value);
			}
			if(!received)
			{
				Debug.Log("SendMessage "+methodName+" has no receiver!");
			}
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name==name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag==tag && o.activeInHierarchy);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		bool awake;
		internal bool started;

		internal void Enable ()
		{
			if(!awake)
			{
				awake=true;
				Call("Awake");
			}
			Call("OnEnable");
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add((this,methodName,Time.time+time));
		}

		/// <summary>
		/// Runs a message method if the script has one that takes the value; an exception it throws
		/// is logged, as the engine does, and the game goes on.
		/// </summary>
		internal bool Call (string methodName, object value=null)
		{
			MethodInfo method=GetType().GetMethod(methodName,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			ParameterInfo[] parameters=method==null ? null : method.GetParameters();
			if(parameters==null || parameters.Length>1 || (parameters.Length==1 && !parameters[0].ParameterType.IsInstanceOfType(value)))
			{
				return false;
			}
			try
			{
				method.Invoke(this,parameters.Length==0 ? null : new[] { value });
			}
			catch(TargetInvocationException exception)
			{
				Debug.Log(exception.InnerException.GetType().Name+": "+exception.InnerException.Message);
			}
			return true;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale=new Vector3(1,1,1);
		public Transform parent { get; private set; }
		internal readonly List<Transform> children=new List<Transform>();

		public Transform GetChild (int index)
		{
			return children[index];
		}

		public void SetParent (Transform parent)
		{
			this.parent?.children.Remove(this);
			this.parent=parent;
			parent?.children.Add(this);
		}

		public void LookAt (Transform target)
		{
			forward=new Vector3(target.position.x-position.x,target.position.y-position.y,target.position.z-position.z);
		}

		/// <summary>
		/// Turns to face along the direction: the pitch about X and the heading about Y, in degrees
		/// from 0 to 360, and no roll.
		/// </summary>
		public Vector3 forward
		{
			set
			{
				float pitch=-MathF.Atan2(value.y,MathF.Sqrt(value.x*value.x+value.z*value.z))*180f/MathF.PI;
				float heading=MathF.Atan2(value.x,value.z)*180f/MathF.PI;
				eulerAngles=new Vector3((pitch+360f)%360f,(heading+360f)%360f,0);
			}
		}

		/// <summary>
		/// The object's own X axis in the world: rolled about Z, pitched about X, then turned about Y.
		/// </summary>
		public Vector3 right
		{
			get
			{
				float x=eulerAngles.x*MathF.PI/180f, y=eulerAngles.y*MathF.PI/180f, z=eulerAngles.z*MathF.PI/180f;
				return new Vector3(MathF.Cos(z)*MathF.Cos(y)+MathF.Sin(z)*MathF.Sin(x)*MathF.Sin(y),MathF.Sin(z)*MathF.Cos(x),-MathF.Cos(z)*MathF.Sin(y)+MathF.Sin(z)*MathF.Sin(x)*MathF.Cos(y));
			}
		}
	}

	public class Collider : Component
	{
	}

	public class AudioClip
	{
	}

	/// <summary>
	/// Plays no sound: it keeps the volume.
	/// </summary>
	public class AudioSource : Component
	{
		public float volume=1;

		public void PlayOneShot (AudioClip clip)
		{
		}
	}

	/// <summary>
	/// Plays no animation: it keeps the parameters.
	/// </summary>
	public class Animator : Component
	{
		readonly Dictionary<string,bool> bools=new Dictionary<string,bool>();

		public void SetBool (string name, bool value)
		{
			bools[name]=value;
		}

		public bool GetBool (string name)
		{
			return bools.GetValueOrDefault(name);
		}
	}

	public class AsyncOperation
	{
	}

	/// <summary>
	/// The engine's loop, which the example drives: the objects of the scene loaded, and the frames.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects=new List<GameObject>();
		internal static readonly List<(MonoBehaviour script,string methodName,float time)> invokes=new List<(MonoBehaviour,string,float)>();

		/// <summary>
		/// Drops the objects of the scene loaded and makes the named scene the active one, empty
		/// until whoever plays the engine's part builds it.
		/// </summary>
		public static void Load (string sceneName)
		{
			objects.Clear();
			invokes.Clear();
			SceneManagement.SceneManager.Open(sceneName);
		}

		/// <summary>
		/// One frame of that many seconds: scaled time moves on, each active script gets Start once
		/// before its first Update, then the invokes that are due run.
		/// </summary>
		public static void Frame (float seconds)
		{
			Time.time+=seconds*Time.timeScale;
			foreach(GameObject gameObject in objects.ToArray())
			{
				foreach(MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
				{
					if(gameObject.activeInHierarchy)
					{
						if(!script.started)
						{
							script.started=true;
							script.Call("Start");
						}
						script.Call("Update");
					}
				}
			}
			foreach(var invoke in invokes.Where(i => i.time<=Time.time).ToArray())
			{
				invokes.Remove(invoke);
				invoke.script.Call(invoke.methodName);
			}
		}
	}
}
