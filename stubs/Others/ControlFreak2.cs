// Stands in for the Control Freak 2 touch-input asset. Plain stand-in: the host sets the value each
// on-screen control holds, and the game reads it back.
using System.Collections.Generic;

namespace ControlFreak2
{
    public static class CF2Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // 0 while the control is untouched, and for an unknown or null name.
        public static float GetAxis(string name)
        {
            float value;
            return name != null && axes.TryGetValue(name, out value) ? value : 0f;
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }
    }
}

namespace ControlFreak2.Base
{
}
