// Unity エンジンの代用品 (stand-in): エンジン本体の代わり。シーンの登録と読み込み、フレームの実行
// (Awake/Start/Update をリフレクションで名前から呼ぶ)、フレーム末の破棄、入力の注入。Unity には無い、ホスト(Player)用の窓口。
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>シーン名 → そのシーンをコードで組み立てる処理</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string SceneName { get; private set; }
		public static bool QuitRequested { get { return quitRequested; } }
		public static IEnumerable<GameObject> SceneObjects { get { return objects.ToArray(); } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool loading;
		internal static string pendingLevel;
		internal static bool quitRequested;
		internal static int frameCount;
		static readonly List<GameObject> awakeFirst = new List<GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>新しく始める: 保存ファイル、乱数の種、Resources フォルダ</summary>
		public static void Reset(string prefsPath, int seed, string resourcesRoot)
		{
			objects.Clear(); destroyQueue.Clear(); awakeFirst.Clear(); Scenes.Clear();
			loading = false; pendingLevel = null; quitRequested = false; frameCount = 0; SceneName = null;
			Input.mouseUp = false; Input.keyDown = KeyCode.None;
			PlayerPrefs.Open(prefsPath);
			Random.seed = seed;
			Resources.root = resourcesRoot;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		/// <summary>プレハブにする: シーンの外に置き、自分では Awake も Update もしない。複製は有効な状態で出る</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.transform.parent = null;
			MarkPrefab(go);
			return go;
		}
		static void MarkPrefab(GameObject go)
		{
			go.prefab = true;
			objects.Remove(go);
			foreach (Transform c in go.transform.children) MarkPrefab(c.gameObject);
		}

		/// <summary>シーン組み立て中に、先に Awake させるものを順に指定する</summary>
		public static void AwakeFirst(params GameObject[] order) { awakeFirst.AddRange(order); }

		/// <summary>名前のシーンを今すぐ読み込む。DontDestroyOnLoad 以外は消える。知らない名前ならエラーを出して今のシーンのまま</summary>
		public static bool LoadLevelNow(string name)
		{
			Action build;
			if (!Scenes.TryGetValue(name, out build)) {
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			}
			SceneName = name;
			loading = true;
			awakeFirst.Clear();
			try { build(); } finally { loading = false; }
			foreach (GameObject go in awakeFirst.ToArray()) Awaken(go);
			foreach (GameObject go in objects.ToArray()) Awaken(go);
			return true;
		}

		/// <summary>画面の点 (ピクセル) をタップする: 次のフレームでマウスボタンが離される</summary>
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseUp = true;
		}
		public static void PressKey(KeyCode key) { Input.keyDown = key; }

		/// <summary>1フレーム進める</summary>
		public static void Step()
		{
			GameObject[] snapshot = objects.ToArray();
			foreach (GameObject go in snapshot) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) {
					if (!c.awoken) Awaken(go);
					// Only Awake, Start and Update are ever called here. Other Unity messages,
					// such as OnEnable, OnDisable, LateUpdate, OnGUI and OnDestroy, never run.
					if (c.started || c.destroyed || !Enabled(c) || !go.activeInHierarchy) continue;
					c.started = true;
					Call(c, "Start");
				}
			}
			foreach (GameObject go in snapshot) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) {
					if (c.started && !c.destroyed && Enabled(c) && go.activeInHierarchy) Call(c, "Update");
				}
			}
			foreach (GameObject go in objects.ToArray()) {
				AudioSource a = go.audio;
				// Sound only advances a timer by Time.deltaTime each frame, and nothing is heard.
				// A non-looping clip stops once its length has passed.
				if (a != null) a.Advance(Time.deltaTime);
			}
			Input.mouseUp = false;
			Input.keyDown = KeyCode.None;
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			frameCount++;
			if (pendingLevel != null) {
				string name = pendingLevel;
				pendingLevel = null;
				LoadLevelNow(name);
			}
		}

		static bool Enabled(Component c) { Behaviour b = c as Behaviour; return b == null || b.enabled; }

		/// <summary>階層内で有効になったものの、まだ Awake していないコンポーネントの Awake を呼ぶ</summary>
		internal static void Awaken(GameObject go)
		{
			if (loading || go.prefab || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) {
				if (c.awoken || c.destroyed) continue;
				c.awoken = true;
				Call(c, "Awake");
				if (!go.activeInHierarchy) return;
			}
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				go.transform.SetParentLocal(null);
				objects.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				return;
			}
			Component comp = o as Component;
			if (comp is Transform) { DestroyNow(comp.gameObject); return; }
			if (comp != null) comp.gameObject.components.Remove(comp);
			o.destroyed = true;
		}

		static void Call(Component c, string method)
		{
			if (c.GetType().Assembly == typeof(Host).Assembly) return;
			MethodInfo m = Find(c.GetType(), method);
			if (m == null) return;
			try {
				m.Invoke(c, null);
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				string where = inner.StackTrace == null ? "" : inner.StackTrace.Split('\n')[0].Trim();
				Console.WriteLine(inner.GetType().Name + ": " + inner.Message + " (" + c.GetType().Name + "." + method + " " + where + ")");
			}
		}

		static MethodInfo Find(Type type, string method)
		{
			string key = type.FullName + "." + method;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) break;
			}
			methods[key] = m;
			return m;
		}
	}
}
