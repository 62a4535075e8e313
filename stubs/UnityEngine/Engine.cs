// Stand-in for the Unity engine: the host's side, plainly not Unity's API. It runs frames, takes
// the input, builds levels and lists what the screen would show in place of drawing it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<string> gui = new List<string>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string pendingLevel;

		public static bool quitCalled { get; internal set; }

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void SetDataPath(string path) { Application.persistentDataPath = path; }

		public static void SetMouse(float x, float y, bool pressed)
		{
			Input.mousePosition = new Vector3(x, y);
			Input.mouse = pressed;
		}

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed) Input.keys.Add(key);
			else Input.keys.Remove(key);
		}

		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		// Destroys every object, kept ones too, so that a level loaded next starts a new run.
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray()) Object.Destroy(o);
			DestroyQueued();
			invokes.Clear();
			pendingLevel = null;
			quitCalled = false;
			SetScreen(1280, 720);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.running)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in Behaviours()) if (b.started && b.running) b.Call("Update");
			for (Invocation due; (due = invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).FirstOrDefault()) != null; )
			{
				invokes.Remove(due);
				if (!due.target.destroyed) due.target.Call(due.method);
			}
			gui.Clear();
			// OnGUI runs once a frame here, after Update and the due invokes; Unity calls it once
			// for each GUI event, so several times a frame.
			foreach (MonoBehaviour b in Behaviours()) if (b.started && b.running) b.Call("OnGUI");
			DestroyQueued();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject o in objects.ToArray()) if (o.transform.parent == null && !o.kept) Object.Destroy(o);
				DestroyQueued();
				Time.timeSinceLevelLoad = 0f;
				levels[level]();
			}
			Input.mouseBefore = Input.mouse;
			Input.keysBefore = new HashSet<KeyCode>(Input.keys);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static void DestroyQueued()
		{
			while (destroyQueue.Count > 0)
			{
				Object target = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (target is GameObject o) DestroyObject(o);
				else if (target is Component component && !component.destroyed)
				{
					component.gameObject.components.Remove(component);
					Kill(component);
				}
			}
		}

		// A game object goes with its children.
		static void DestroyObject(GameObject o)
		{
			if (o.destroyed) return;
			foreach (Transform child in o.transform.children.ToArray()) DestroyObject(child.gameObject);
			if (o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
			o.destroyed = true;
			objects.Remove(o);
			foreach (Component component in o.components) Kill(component);
		}

		static void Kill(Component component)
		{
			component.destroyed = true;
			// Marked destroyed first, so the behaviour is tested with 'is', not against null.
			if (component is MonoBehaviour behaviour && behaviour.awoken) behaviour.Call("OnDestroy");
		}

		static Camera CameraFor(int layer)
		{
			return objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>())
				.Where(c => c != null && c.enabled && (c.cullingMask & (1 << layer)) != 0).OrderBy(c => c.depth).LastOrDefault();
		}

		static string Pixel(Camera camera, Vector3 position)
		{
			Vector3 pixel = camera.WorldToScreenPoint(position);
			return string.Format(CultureInfo.InvariantCulture, "({0:0}, {1:0})", pixel.x, pixel.y);
		}

		// What a player would see now: each visible sprite and text with its alpha, its pixel position
		// and the pixel rectangle of its box collider, the GUI drawn in the last frame and the sound playing.
		public static string Listing()
		{
			StringBuilder text = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "screen {0}x{1} at {2:0.00} s\n", Screen.width, Screen.height, Time.time));
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
			{
				SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
				TextMesh mesh = o.GetComponent<TextMesh>();
				MeshRenderer meshRenderer = o.GetComponent<MeshRenderer>();
				BoxCollider box = o.GetComponent<BoxCollider>();
				AudioSource source = o.GetComponent<AudioSource>();
				Camera camera;
				Vector3 scale = o.transform.lossyScale;
				string what = null;
				float alpha = 0f;
				if (sprite != null && sprite.enabled && sprite.sprite != null)
				{
					what = "sprite " + sprite.sprite.name;
					alpha = sprite.color.a;
				}
				else if (mesh != null && meshRenderer.enabled)
				{
					what = "text \"" + mesh.text + "\"";
					alpha = mesh.color.a * (meshRenderer.material == null ? 1f : meshRenderer.material.color.a);
				}
				if (what != null && alpha > 0f && scale.x != 0f && scale.y != 0f && (camera = CameraFor(o.layer)) != null)
				{
					text.AppendFormat(CultureInfo.InvariantCulture, "{0}: {1} alpha {2:0.00} at {3}", o.name, what, Math.Min(alpha, 1f), Pixel(camera, o.transform.position));
					if (box != null)
					{
						Vector3 middle = box.worldCenter, half = box.worldSize * 0.5f;
						text.Append(" box " + Pixel(camera, middle - half) + "-" + Pixel(camera, middle + half));
					}
					text.Append('\n');
				}
				if (source != null && source.isPlaying)
					text.AppendFormat(CultureInfo.InvariantCulture, "audio {0}: {1} volume {2:0.00}\n", o.name, source.clip.name, source.volume);
			}
			foreach (string drawn in gui) text.Append("gui " + drawn + '\n');
			return text.ToString();
		}
	}
}
