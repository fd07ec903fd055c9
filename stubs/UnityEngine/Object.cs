// Unity エンジンの代用品 (stand-in): Object の生成・複製・破棄。Unity と同じく破棄されたものは null と等しい。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal bool destroyed;

		public override string ToString() { return name; }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>フレームの終わりに破棄する</summary>
		public static void Destroy(Object obj)
		{
			if (!Dead(obj)) Host.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			// Marks the root of the hierarchy, so the whole tree is kept. Unity only supports root
			// objects here and warns for others.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			if (original is GameObject) return Clone((GameObject)original, null);
			if (original is Component) {
				Dictionary<Object, Object> map = new Dictionary<Object, Object>();
				Clone(((Component)original).gameObject, map);
				return map[original];
			}
			throw new ArgumentException("Instantiate: " + original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original);
			Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
			t.position = position;
			t.rotation = rotation;
			return o;
		}

		// 階層ごと複製し、テンプレート内を指す参照を複製側に付け替える
		static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			if (map == null) map = new Dictionary<Object, Object>();
			bool wasLoading = Host.loading;
			Host.loading = true;
			GameObject root = CloneTree(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			root.transform.localPosition = original.transform.position;
			root.transform.localRotation = original.transform.rotation;
			// A copy of a prefab is always made active. In Unity, an instance keeps the prefab's
			// inactive state.
			if (original.prefab) root.activeSelf = true;
			Host.loading = wasLoading;
			if (!wasLoading) Host.Awaken(root);
			return root;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name + (parent == null ? "(Clone)" : ""));
			go.tag = src.tag;
			go.activeSelf = src.activeSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) go.transform.SetParentLocal(parent);
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children.ToArray()) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType) {
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					// Values are copied as they are, not serialized. A List or other non-array
					// reference ends up shared by the original and the copy, and non-serializable
					// fields are copied too. Unity instead deep-copies serialized lists and resets
					// fields it cannot serialize.
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
			if (dst is Renderer) ((Renderer)dst).material = new Material(((Renderer)src).material);
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null) {
				Object mapped;
				if (map.TryGetValue(o, out mapped)) return mapped;
				return o;
			}
			Array arr = value as Array;
			if (arr != null) {
				Array copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
