/*
 * Replaces PlayerHandler.SoundBlastPlayersInBox with a prefix that returns false. It hands
 * ALDOKEMAOMB.ICOCPAFKCCE a callback that knocks back each player it is given who stands inside
 * box.
 */
using GameplayEntities;
using HarmonyLib;
using UnityEngine;
using System;
using BepInEx;
using BepInEx.Configuration;

namespace priberel
{
    class SoundBlastPlayersInBoxPatch
    {
        [HarmonyPatch(typeof(LLHandlers.PlayerHandler), "SoundBlastPlayersInBox")]
        [HarmonyPrefix]
        public static bool SoundBlastPlayersInBox_Prefix(GameplayEntities.PlayerEntity __instance, JEPKNLONCHD box, IBGCBLLKIHA dir, HHBCPNCDNDH speed, GameplayEntities.PlayerEntity exceptPlayer)
        {
            ALDOKEMAOMB.ICOCPAFKCCE(new Action<PlayerEntity>(delegate(PlayerEntity playerEntity)
			{
				// A player is affected only if it is non-null, not exceptPlayer, on the ground,
				// not INTANGIBLE, hittable by the ball, tracking nothing, has a character, and has
				// an active hurtbox whose bounds pass box.GJNBHIPKIFH. The hurtbox null check
				// comes before its bounds are read.
				if (playerEntity != null && playerEntity != exceptPlayer && playerEntity.OnGround() && playerEntity.playerData.playerState != PlayerState.INTANGIBLE && playerEntity.playerData.canBeHitByBall && !playerEntity.AnythingTracked() && playerEntity.character != Character.NONE && playerEntity.GetCurrentlyActiveHurtbox() != null && box.GJNBHIPKIFH(playerEntity.GetCurrentlyActiveHurtbox().bounds))
				{
					// Heading is RIGHT when OAHDEOGKOIM returns true for dir's GCPKPHMKLBN against
					// zero, and LEFT otherwise.
					playerEntity.playerData.heading = ((!HHBCPNCDNDH.OAHDEOGKOIM(dir.GCPKPHMKLBN, HHBCPNCDNDH.NKKIFJJEPOL(0))) ? GameplayEntities.Side.LEFT : GameplayEntities.Side.RIGHT);
					playerEntity.StartHitstun(playerEntity.smallKnockbackDuration, GameplayEntities.HitstunState.HITSTUN);
					// Velocity is written after StartHitstun, so the blast's direction and speed
					// are the last values set.
					playerEntity.playerData.velocity = IBGCBLLKIHA.AJOCFFLIIIH(dir, speed);
					// canBeHitByBall is recomputed after hitstun starts, so it becomes false if
					// StartHitstun left no active hurtbox.
					playerEntity.playerData.canBeHitByBall = (playerEntity.GetCurrentlyActiveHurtbox() != null);
				}
			}));
            return false;
        }
    }
}
