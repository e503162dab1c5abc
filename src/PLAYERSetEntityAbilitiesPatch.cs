using Abilities;
using GameplayEntities;
using HarmonyLib;

namespace priberel
{
    /// <summary>
    /// Replaces player ability setup; the original is skipped, so the player gets the down-air swing
    /// and the taunt that every character has, built through the constructors this plug-in patches.
    /// </summary>
    class PLAYERSetEntityAbilitiesPatch
    {
        [HarmonyPatch(typeof(PlayerEntity))]
        [HarmonyPatch("SetEntityAbilities")]
        [HarmonyPrefix]
        public static bool SetEntityAbilities_Prefix(PlayerEntity __instance)
        {
            __instance.AddAbility(new DownAirSwingAbility(__instance));
            __instance.AddAbility(new TauntAbility(__instance));
            return false;
        }
    }
}
