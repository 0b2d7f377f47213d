// Stand-in for TouchControlsKit, an outside package of touch controls: only InputManager.GetAxis,
// which answers the value that the start holds for a controller (the wheel, SteeringWheel0).
using System.Collections.Generic;

namespace TouchControlsKit
{
	public static class InputManager
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static float GetAxis (string controllerName, string axisName) => axes.GetValueOrDefault (controllerName);
	}
}
