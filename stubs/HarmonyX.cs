// Stand-in for the mod loader's own Harmony fork (HarmonyX, not served here): its PatchAll(Type),
// which Lib.Harmony lacks, handed on to Lib.Harmony's class processor.
using System;

namespace HarmonyLib
{
    public static class HarmonyXExtensions
    {
        /// <summary>
        /// Applies the attributed patches inside one class only.
        /// </summary>
        public static void PatchAll(this Harmony harmony, Type type)
        {
            harmony.CreateClassProcessor(type).Patch();
        }
    }
}
