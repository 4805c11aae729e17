// Stand-ins for the on-screen input plug-ins (CnControls, the Standard Assets cross-platform input).
// SetAxis stands for the on-screen stick.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name)
        {
            float v;
            return axes.TryGetValue(name, out v) ? v : 0;
        }

        public static void SetAxis(string name, float value) { axes[name] = value; }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name)
        {
            float v;
            return axes.TryGetValue(name, out v) ? v : 0;
        }

        public static void SetAxis(string name, float value) { axes[name] = value; }
    }

    public class AxisTouchButton : MonoBehaviour
    {
        /// <summary>
        /// Here nothing reads axisValue; the Standard Assets button writes it to its axis on
        /// pointer down.
        /// </summary>
        public float axisValue = 1;
    }
}
