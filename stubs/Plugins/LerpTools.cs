// Stand-in for the StarMath library: LerpTools; the test scene's sliders set a group's lerp amount, logged here since nothing here lerps by group.
using UnityEngine;

namespace StarMath
{
    public static class LerpTools
    {
        public static void LerpByGroup(int group, float t)
        {
            Debug.Log("LerpByGroup group " + group + " -> " + t);
        }
    }
}
