// Stand-in for Unity Standard Assets' CrossPlatformInput: virtual buttons the host presses.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static Dictionary<string, int> s_Pressed = new Dictionary<string, int>();

		/// <summary>The host presses a virtual button: GetButtonDown sees it on the next frame only.</summary>
		public static void Press(string name) { s_Pressed[name] = Time.frameCount + 1; }

		public static bool GetButtonDown(string name)
		{
			if (!s_Pressed.TryGetValue(name, out int frame)) return false;
			// A frame already past, or a clock started again, forgets the press.
			if (frame < Time.frameCount || frame > Time.frameCount + 1) { s_Pressed.Remove(name); return false; }
			return frame == Time.frameCount;
		}
	}
}
