// Stand-in for the Unity 4 engine (not Unity): GUI elements, textures, materials, renderers and
// cameras, holding what the game sets so that player/ can show it as text. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class RenderTexture : Texture
	{
		// What the last Graphics.Blit into this texture drew, and through which material.
		public Texture blitSource;
		public Material blitMaterial;
	}

	public class Shader : Object { }
	public class Font : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() { }
		public Material(Shader shader) { }
		public Material(Material source)
		{
			name = source.name;
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		internal Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
	}

	public class Renderer : Component
	{
		Material[] parts = { new Material() };
		public bool enabled = true;
		public Material material { get { return parts[0]; } set { parts[0] = value; } }
		public Material[] materials { get { return parts; } set { parts = value; } }

		// Each copy gets its own materials, as Unity instances a renderer's material.
		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.parts = parts.Select(m => new Material(m)).ToArray();
			return copy;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			dest.blitSource = source;
			dest.blitMaterial = mat;
		}
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>Unity 4's rule: the transform's position and scale are fractions of the screen, the inset is in pixels.</summary>
		public Rect GetScreenRect()
		{
			float w = Screen.width, h = Screen.height;
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * w - s.x * w / 2 + pixelInset.x, p.y * h - s.y * h / 2 + pixelInset.y,
				s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		public static void Label(Rect position, string text)
		{
			Engine.labels.Add(text + " at " + position);
		}

		/// <summary>True in the frame the mouse is released inside the rect (top-left origin).</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.labels.Add(string.Format("[button {0}] at {1}: tap {2:0} {3:0}", text, position,
				position.x + position.width / 2, Screen.height - position.y - position.height / 2));
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}
}
