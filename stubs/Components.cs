// Stand-in for Unity's built-in components, assets and settings that src/ calls: a component keeps what it is
// told (Animator.Play keeps the state, AudioSource.Play the clip) so that the host's part can read it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
	}

	public static class RectTransformUtility
	{
		// Maps the screen point through the camera onto the rect's plane; with no camera the screen point is the world point.
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			float z = rect ? rect.position.z : 0;
			worldPoint = cam ? cam.ScreenToWorldPoint(screenPoint) : (Vector3)screenPoint;
			worldPoint.z = z;
			return true;
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public float farClipPlane = 1000;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		// Orthographic: the camera's pixel rect spans orthographicSize * 2 world units upward, its aspect across.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			float nx = (p.x - rect.x * Screen.width) / w * 2 - 1, ny = (p.y - rect.y * Screen.height) / h * 2 - 1;
			var c = transform.position;
			return new Vector3(c.x + nx * orthographicSize * w / h, c.y + ny * orthographicSize, c.z + p.z);
		}
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class CanvasGroup : Behaviour
	{
		public bool blocksRaycasts = true;
		public bool interactable = true;
	}

	public struct CanvasRenderer
	{
		readonly UI.Graphic graphic;
		internal CanvasRenderer(UI.Graphic graphic) { this.graphic = graphic; }
		public float GetAlpha() => graphic.Alpha();
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Physics2D
	{
		// Of the enabled colliders whose box holds the point, the one with the lowest z.
		public static Collider2D OverlapPoint(Vector2 point) => Engine.objects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(b => b.enabled && Holds(b, point))
			.OrderBy(b => b.transform.position.z).FirstOrDefault();

		static bool Holds(BoxCollider2D b, Vector2 point)
		{
			Vector3 c = b.transform.position, s = b.transform.lossyScale;
			return Math.Abs(point.x - c.x) <= b.size.x * s.x / 2 && Math.Abs(point.y - c.y) <= b.size.y * s.y / 2;
		}
	}

	public class Rigidbody2D : Component
	{
		/// <summary>The force added so far; there is no physics to move the body.</summary>
		public Vector2 force;
		public void AddForce(Vector2 f) => force = new Vector2(force.x + f.x, force.y + f.y);
	}

	public class ParticleSystem : Component { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingLayerID;

		/// <summary>Sets sortingLayerID to the uniqueID of the named sorting layer in ProjectSettings/TagManager.asset (0, Default, when none).</summary>
		public string sortingLayerName
		{
			set
			{
				var file = Engine.Settings("TagManager.asset");
				var lines = file == null ? new string[0] : File.ReadAllLines(file).Select(l => l.Trim()).ToArray();
				int i = Array.IndexOf(lines, "- name: " + value);
				sortingLayerID = i < 0 ? 0 : int.Parse(lines[i + 1].Substring("uniqueID:".Length));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleRenderer : Renderer { }
	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices, normals;
		public Vector2[] uv;
		public int[] triangles;
	}

	public class Texture2D : Object
	{
		readonly Color[] pixels;
		public int width { get; }
		public int height { get; }
		/// <summary>How often Apply sent the pixels on.</summary>
		public int applied { get; private set; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color; }
		public Color GetPixel(int x, int y) => x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : default;
		public void Apply() => applied++;

		// The screen is blank (black): the source rect's pixels land at destX, destY.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, new Color(0, 0, 0, 1));
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		public float speed = 1;
		/// <summary>The state last played.</summary>
		public string state { get; private set; }
		public void Play(string stateName) => state = stateName;
	}

	public static class PlayerPrefs
	{
		/// <summary>Where Save writes and the next start reads; none after Host.Reset.</summary>
		public static string file = Path.Combine(Path.GetTempPath(), "unity-stand-in", "PlayerPrefs.txt");
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs()
		{
			if (prefs != null) return prefs;
			prefs = new Dictionary<string, int>();
			if (file != null && File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
				{
					int at = line.LastIndexOf('=');
					prefs[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
				}
			return prefs;
		}

		public static int GetInt(string key) => Prefs().TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => Prefs()[key] = value;
		public static void Save()
		{
			if (file == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, Prefs().Select(p => p.Key + "=" + p.Value));
		}

		internal static void Clear()
		{
			prefs = new Dictionary<string, int>();
			file = null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneUtility
	{
		// The scenes in build order, from the project's ProjectSettings/EditorBuildSettings.asset.
		static string[] scenes;

		public static string GetScenePathByBuildIndex(int buildIndex) => (scenes ??= File.ReadAllLines(Engine.Settings("EditorBuildSettings.asset"))
			.Select(l => l.Trim()).Where(l => l.StartsWith("path:")).Select(l => l.Substring(5).Trim()).ToArray())[buildIndex];
	}
}
