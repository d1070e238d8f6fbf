// Stand-in for the cross-platform input manager (UnitySampleAssets.CrossPlatformInput): the on-screen
// stick's axes, which the host sets.
using System.Collections.Generic;

namespace UnitySampleAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        public static float GetAxis(string name)
        {
            float v;
            axes.TryGetValue(name, out v);
            return v;
        }
    }
}
