// Stand-in for Unity's GameObject, Component and MonoBehaviour: only what the game's scripts call,
// plus the parent link and AddComponent that the host needs to build a scene. Not Unity itself.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag;
		public GameObject parent;
		bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name, GameObject parent = null, string tag = "Untagged")
		{
			this.name = name;
			this.parent = parent;
			this.tag = tag;
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		/// <summary>On screen only while this object and every parent are active.</summary>
		public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.behaviours.Add(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>As in Unity, only objects active in the hierarchy are found.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}
	}
}
