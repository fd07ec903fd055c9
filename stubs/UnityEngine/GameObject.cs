// Unity エンジンの代用品 (stand-in): GameObject と Component/Behaviour/MonoBehaviour。
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal bool keepOnLoad;
		internal bool prefab;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform trans;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			Attach(trans);
			Host.Register(this);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }

		/// <summary>Unity 4: 取得は階層内で有効かどうか、設定は自分のフラグ</summary>
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}
		public bool activeInHierarchy
		{
			get {
				if (destroyed) return false;
				for (Transform t = trans; t != null; t = t.parent) if (!t.gameObject.activeSelf) return false;
				return true;
			}
		}

		/// <summary>
		/// Only the flag changes, and Awake may run. No OnEnable or OnDisable is ever called here,
		/// unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Host.Awaken(this);
		}

		public void SetActiveRecursively(bool state)
		{
			SetFlagTree(this, state);
			if (state) Host.Awaken(this);
		}
		static void SetFlagTree(GameObject go, bool state)
		{
			go.activeSelf = state;
			foreach (Transform c in go.trans.children) SetFlagTree(c.gameObject, state);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (!Host.loading && activeInHierarchy) Host.Awaken(this);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (!c.destroyed && c is T) return c as T;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no active object has gives null. An undefined tag also gives null here,
			// unlike Unity, which throws for an undefined tag.
			foreach (GameObject go in Host.objects) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return go.renderer; } }
		public GUIText guiText { get { return go.guiText; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public Light light { get { return go.light; } }
		public Camera camera { get { return go.camera; } }
		public AudioSource audio { get { return go.audio; } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public string tag { get { return go.tag; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }
}
