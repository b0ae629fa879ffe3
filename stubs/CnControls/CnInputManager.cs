// Stand-in for the CnControls on-screen input asset, which no registry serves: the axes that its stick sets.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        // The value that the stick last set for that axis, 0 where none.
        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;

        // What moving the stick does.
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
