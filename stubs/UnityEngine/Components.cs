// Unity エンジンの代用品 (stand-in): GUI・描画・光・カメラ・音のコンポーネントとアセット。描画も発音もせず、状態だけを持つ。
namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture() { }
		public Texture(string name) { this.name = name; }
	}
	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}
	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}
	public class Shader : Object
	{
		public Shader(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		readonly System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color>();

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			mainTexture = source.mainTexture;
			color = source.color;
			foreach (var pair in source.colors) colors[pair.Key] = pair.Value;
		}
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0); }
	}

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
	}
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Renderer : Component
	{
		/// <summary>
		/// A plain shared field: reading it never copies the material. Unity instead makes a
		/// per-renderer instance on the first access to Renderer.material.
		/// </summary>
		public Material material = new Material((Shader)null);
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class AudioClip : Object
	{
		public readonly float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float time;
		public bool loop;
		bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = clip != null; }
		public void Stop() { playing = false; time = 0; }

		// 1フレーム分進める。ループしない音は長さで止まる
		internal void Advance(float dt)
		{
			if (!playing) return;
			time += dt;
			if (time >= clip.length) {
				if (loop) time -= clip.length; else { playing = false; time = 0; }
			}
		}
	}
}
