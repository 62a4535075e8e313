// Stand-in for the Unity engine: cameras, colliders, sound, drawn things and the immediate-mode GUI.
// Nothing is drawn: Engine.Listing tells what the screen would show.
using System;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox, Nothing }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public bool isOrthoGraphic;
		public CameraClearFlags clearFlags;
		public int cullingMask = -1;

		float pixelsPerUnit { get { return Screen.height / 2f / orthographicSize; } }

		// Pixels count from the bottom left; the camera looks along +z.
		public Ray ScreenPointToRay(Vector3 pixel)
		{
			Vector3 offset = new Vector3(pixel.x - Screen.width / 2f, pixel.y - Screen.height / 2f) * (1f / pixelsPerUnit);
			return new Ray(transform.position + offset + new Vector3(0f, 0f, nearClipPlane), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x * pixelsPerUnit + Screen.width / 2f, offset.y * pixelsPerUnit + Screen.height / 2f, offset.z);
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 size = Vector3.one, center;

		// The box in the world, scaled by its object's world scale: its middle and its size.
		internal Vector3 worldCenter { get { return transform.position + Vector3.Scale(center, transform.lossyScale); } }
		internal Vector3 worldSize { get { return Vector3.Scale(size, transform.lossyScale); } }

		// The ray meets the box in the world within maxDistance.
		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 middle = worldCenter, extent = worldSize;
			float near = 0f, far = maxDistance;
			for (int i = 0; i < 3; i++)
			{
				float half = Math.Abs(extent[i]) / 2f, from = ray.origin[i] - middle[i], direction = ray.direction[i];
				if (direction == 0f)
				{
					if (Math.Abs(from) > half) return false;
					continue;
				}
				float t1 = (-half - from) / direction, t2 = (half - from) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			hit.distance = near;
			hit.point = ray.origin + ray.direction * near;
			return near <= far;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioListener : Behaviour { }

	// A clip plays for its length in game time; each start prints a line.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		float end = -1f;

		public bool isPlaying { get { return Time.time < end; } }

		public void Play()
		{
			if (!enabled || clip == null) return;
			end = Time.time + clip.length;
			Console.WriteLine("sound " + clip.name + " starts on " + gameObject.name);
		}

		public void Stop() { end = -1f; }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (enabled && clip != null) Console.WriteLine("sound " + clip.name + " starts on " + gameObject.name + " at volume " + volumeScale);
		}
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color = Color.white;

		internal Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Font : Object
	{
		public Material material;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public TextAnchor anchor;
		public float characterSize = 1f;
		public Color color = Color.white;
	}

	[Serializable]
	public class GUIStyle
	{
		public int fontSize;
	}

	// Each call records what it draws for the listing of the last frame.
	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { Engine.gui.Add("label \"" + text + "\" " + position); }

		public static bool Button(Rect position, string text)
		{
			Engine.gui.Add("button \"" + text + "\" " + position);
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}
}
