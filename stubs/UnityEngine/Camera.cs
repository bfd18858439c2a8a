// Stand-in for UnityEngine.Camera (orthographic, looking along +z, no rotation) and Screen.
// Screen coordinates are pixels with the origin at the bottom left, as Unity's.

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;
		/// <summary>Half the view height in world units.</summary>
		public float orthographicSize { get; set; } = 5;
		float? _aspect;
		/// <summary>Screen.width / Screen.height unless set.</summary>
		public float aspect { get => _aspect ?? (float)Screen.width / Screen.height; set => _aspect = value; }
		/// <summary>Host: cameras with a higher depth get the mouse first.</summary>
		public float depth { get; set; }

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (var g in FrameDriver.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy)
						foreach (var c in g.components) if (c is Camera cam && cam.enabled) return cam;
				return null;
			}
		}

		/// <summary>z of the result = camera z + position.z (distance along +z).</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var c = transform.position;
			float h = orthographicSize, w = h * aspect;
			return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * w, c.y + (position.y / Screen.height * 2 - 1) * h, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var c = transform.position;
			float h = orthographicSize, w = h * aspect;
			return new Vector3(((position.x - c.x) / w + 1) / 2 * Screen.width, ((position.y - c.y) / h + 1) / 2 * Screen.height, position.z - c.z);
		}

		/// <summary>From the camera's plane (its z) along +z.</summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen
	{
		/// <summary>Host settings (default 720 x 1280).</summary>
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
		public static Resolution currentResolution => new Resolution { width = width, height = height };
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
