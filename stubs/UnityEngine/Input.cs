// Stand-in for UnityEngine.Input: the host sets the state before each frame (Set* below); after a
// frame the one-shot parts clear (see FrameDriver's header).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Touch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			this.fingerId = fingerId; this.position = position; this.deltaPosition = deltaPosition; this.phase = phase;
		}
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static Touch[] list = new Touch[0];
		static bool down, held, up;
		static Vector3 mouse;
		static Vector2 axis;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition => mouse;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		/// <summary>"Mouse Y": pointer movement this frame in pixels x 0.1 (Unity's default sensitivity).</summary>
		public static float GetAxis(string axisName) =>
			axisName == "Mouse Y" ? axis.y : throw new ArgumentException("Input Axis " + axisName + " is not setup.");
		public static int touchCount => list.Length;
		public static Touch GetTouch(int index) => list[index];
		public static Touch[] touches => (Touch[])list.Clone();
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		/// <summary>Characters typed this frame ('\b' = backspace); GUI.TextField reads them.</summary>
		public static string inputString { get; private set; } = "";

		/// <summary>Host: the touches of the next frame (finger 0 first).</summary>
		public static void SetTouches(params Touch[] touches) => list = (Touch[])touches.Clone();
		/// <summary>Host: the mouse of the next frame; the axis is the move since the last position while held.</summary>
		public static void SetMouse(Vector3 position, bool down, bool held, bool up)
		{
			axis = held && !down ? (Vector2)(position - mouse) * 0.1f : new Vector2(0, 0);
			mouse = position; Input.down = down; Input.held = held; Input.up = up;
		}
		/// <summary>Host: a key pressed in the next frame.</summary>
		public static void SetKeyDown(KeyCode key) => keys.Add(key);
		/// <summary>Host: text typed in the next frame.</summary>
		public static void SetTyped(string text) => inputString = text ?? "";

		// After a frame: touches that began or moved stand still, ended ones go; clicks, keys, typing clear.
		internal static void EndFrame()
		{
			var next = new List<Touch>();
			foreach (var t in list)
				if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
					next.Add(new Touch(t.fingerId, t.position, new Vector2(0, 0), TouchPhase.Stationary));
			list = next.ToArray();
			down = up = false;
			axis = new Vector2(0, 0);
			keys.Clear();
			inputString = "";
		}

		internal static void Reset()
		{
			EndFrame();
			list = new Touch[0];
			held = false;
			mouse = Vector3.zero;
		}
	}
}
