// Stand-in for the Unity engine's Input, Screen, Time, Application, Debug and Physics2D: input comes
// from what the host set for this frame; what reaches the outside prints a line.
namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum ScreenOrientation { LandscapeLeft = 3, AutoRotation = 5 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool wasHeld;

		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		public static Touch[] touches { get { return Host.touches; } }

		public static bool GetMouseButton(int button)
		{
			// Only button 0 answers; Unity also reports buttons 1 and 2.
			return button == 0 && Host.mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Host.mouseHeld && !wasHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !Host.mouseHeld && wasHeld;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keys.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 1/60 s here; Unity measures each frame.
		/// </summary>
		public static float deltaTime = 1 / 60f;
		public static float time;
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void OpenURL(string url)
		{
			Host.Print("open URL: " + url);
		}

		public static void Quit()
		{
			Host.quit = true;
			Host.Print("quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Print("log: " + message);
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics2D
	{
		/// <summary>Finds the first active object, in creation order, whose box holds the origin.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			// Direction, distance, layerMask and rotation are ignored, unlike Unity: any box
			// holding the origin is hit.
			foreach (GameObject o in Host.objects)
			{
				var box = o.GetComponent<BoxCollider2D>();
				if (box == null || !o.activeInHierarchy) continue;
				Vector3 p = o.transform.position;
				Vector3 s = o.transform.localScale;
				if (System.Math.Abs(origin.x - p.x - box.center.x) <= box.size.x * s.x / 2 && System.Math.Abs(origin.y - p.y - box.center.y) <= box.size.y * s.y / 2)
				{
					return new RaycastHit2D { collider = box };
				}
			}
			return new RaycastHit2D();
		}
	}
}
