/*
 * Replaces CorpseEntity.SetEntityValues with a prefix that returns false and sets the corpse's
 * movement, hit and damage values directly. It makes the corpse a BALL-type item that players can
 * hit but that cannot hit players and has no stage collision.
 */
using GameplayEntities;
using HarmonyLib;
using UnityEngine;
using BepInEx;
using BepInEx.Configuration;

namespace priberel
{
    class CORPSESetEntityValuesPatch
    {
        [HarmonyPatch(typeof(GameplayEntities.CorpseEntity), "SetEntityValues")]
        [HarmonyPrefix]
        public static bool SetEntityValues_Prefix(CorpseEntity __instance)
		{
			__instance.itemType = LLHandlers.ItemType.BALL;
			__instance.maxFlySpeed = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(100.0m), World.FPIXEL60_SIZE);
			__instance.minFlySpeed = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(19.0m), World.FPIXEL60_SIZE);
			__instance.maxGravity = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(1200.0m), World.FPIXEL_SIZE);
			__instance.buntUpSpeed = HHBCPNCDNDH.NKKIFJJEPOL(18.0m);
			__instance.duration = HHBCPNCDNDH.NKKIFJJEPOL(-1);
			__instance.gravity = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(27), World.FPIXEL60_SIZE);
			// Only charged or smashed hits can damage it, against a fullHp of 10.
			__instance.canBeDamagedBy = (ItemEntity.ITEM_DAMAGE_TYPE.CHARGED | ItemEntity.ITEM_DAMAGE_TYPE.SMASHED);
			// A chained assignment gives deacc and airDeacc the same value.
			__instance.deacc = (__instance.airDeacc = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(6), World.FPIXEL60_SIZE));
			__instance.hitstunDuration = HHBCPNCDNDH.DBOMOJGKIFI;
			__instance.fullHp = 10;
			__instance.rotateByHit = true;
			__instance.itemData.hasStageCollision = false;
			__instance.itemData.canBeHitByPlayer = true;
			__instance.canHitPlayersInGeneral = false;
			// ResetChangingDataValues runs after the base values are set, and isCorpse and
			// noGravityIfHit are set only after that reset.
			__instance.ResetChangingDataValues();
			__instance.isCorpse = true;
            __instance.noGravityIfHit = true;
			return false;
		}
    }
}
