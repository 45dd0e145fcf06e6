// Stand-in for the engine's Input and KeyCode: keys, mouse buttons and one finger as the host feeds them through Engine.Touch/Release/Press.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown
	}

	public sealed class Input
	{
		private const int Buttons = 3;
		private static readonly bool[] held = new bool[Buttons];
		private static readonly bool[] pendingDown = new bool[Buttons];
		private static readonly bool[] frameHeld = new bool[Buttons];
		private static readonly bool[] frameDown = new bool[Buttons];
		private static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> frameKeys = new HashSet<KeyCode>();
		private static Vector3 pointer;

		/// <summary>A pressed key is down (and held) during one frame.</summary>
		public static bool GetKey(KeyCode key) { return frameKeys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return frameKeys.Contains(key); }

		/// <summary>Held during every frame from the touch to the release (at least the one frame after the touch).</summary>
		public static bool GetMouseButton(int button) { return button >= 0 && button < Buttons && frameHeld[button]; }
		/// <summary>True in the first frame after the button went down.</summary>
		public static bool GetMouseButtonDown(int button) { return button >= 0 && button < Buttons && frameDown[button]; }

		/// <summary>Screen pixels of the last touch.</summary>
		public static Vector3 mousePosition { get { return pointer; } }
		public static int touchCount { get { return frameHeld[0] ? 1 : 0; } }

		internal static void Touch(float x, float y, int button)
		{
			pointer = new Vector3(x, y, 0f);
			if (button < 0 || button >= Buttons) return;
			if (!held[button]) pendingDown[button] = true;
			held[button] = true;
		}

		internal static void Release()
		{
			for (int i = 0; i < Buttons; i++) held[i] = false;
		}

		internal static void Press(KeyCode key) { pendingKeys.Add(key); }

		internal static void BeginFrame()
		{
			for (int i = 0; i < Buttons; i++) {
				frameDown[i] = pendingDown[i];
				frameHeld[i] = held[i] || pendingDown[i];
				pendingDown[i] = false;
			}
			frameKeys.Clear();
			frameKeys.UnionWith(pendingKeys);
			pendingKeys.Clear();
		}

		internal static void Clear()
		{
			for (int i = 0; i < Buttons; i++) held[i] = pendingDown[i] = frameHeld[i] = frameDown[i] = false;
			pendingKeys.Clear();
			frameKeys.Clear();
			pointer = Vector3.zero;
		}
	}
}
