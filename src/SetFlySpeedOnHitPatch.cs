/*
 * Replaces CorpseEntity.SetFlySpeedOnHit with a prefix that returns false. It combines
 * hitableData.flySpeed through GAFCIOAEGKD with the hit's charge scaled by World.FPIXEL60_SIZE,
 * then applies the result through SetFlySpeed with true.
 */
using GameplayEntities;
using HarmonyLib;
using UnityEngine;
using BepInEx;
using BepInEx.Configuration;

namespace priberel
{
    class SetFlySpeedOnHitPatch
    {
        [HarmonyPatch(typeof(GameplayEntities.CorpseEntity), "SetFlySpeedOnHit")]
        [HarmonyPrefix]
        public static bool SetFlySpeedOnHit_Prefix(CorpseEntity __instance, int charge)
        {
            __instance.SetFlySpeed(HHBCPNCDNDH.GAFCIOAEGKD(__instance.hitableData.flySpeed, HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(charge), World.FPIXEL60_SIZE)), true);
            return false;
        }
    }
}
