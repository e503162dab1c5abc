/*
 * Replaces BossPlayer.SetEntityBoxes with a prefix that returns false and builds the boss's boxes
 * in the same order as the other character patches. It creates the move box and hurtboxes, then
 * the front and parry boxes through SetFrontHitboxesAndParryBoxes, then top, down-air, bunt and
 * taunt hitboxes. It adds one box the others lack, SOUNDBLAST_HITBOX, which gets
 * framesDuration60fps(23) in the slot where the bunt boxes pass 0.08 and has its stunState set to
 * HITSTUN. The base PlayerEntity.SetEntityBoxes is not called.
 */
using GameplayEntities;
using HarmonyLib;
using UnityEngine;
using BepInEx;
using BepInEx.Configuration;

namespace priberel
{
    class BossPlayerSetEntityBoxesPatch
    {
		[HarmonyPatch(typeof(GameplayEntities.BossPlayer), "SetEntityBoxes")]
		[HarmonyPrefix]
		public static bool SetEntityBoxes_Prefix(BossPlayer __instance)
		{
			HHBCPNCDNDH fpixel_size = World.FPIXEL_SIZE;
			// Every standing box here has a first size value of 100, and both the move box and
			// NORMAL_HURTBOX take pxHeight as their second.
			__instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(100, __instance.pxHeight), fpixel_size), BoxType.MOVE, false));
			__instance.moveBox.active = true;
			__instance.CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(100, __instance.pxHeight), fpixel_size), IBGCBLLKIHA.GCPFGINDGEM());
			// The offsets 43, 62 and 12 belong to boxes with second size values 84, 60 and 150.
			// Each offset is combined with DABJBJIFJNL before scaling.
			__instance.CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(100, 84), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(43)), fpixel_size));
			__instance.CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(100, 60), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(62)), fpixel_size));
			__instance.CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(100, 150), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(12)), fpixel_size));


			// swingSize (170 by pxHeight) and swingOffset (87, 0) feed
			// SetFrontHitboxesAndParryBoxes, the first values of BUNT_HITBOX and LIE_HURTBOX.
			IBGCBLLKIHA swingSize = new IBGCBLLKIHA(170, __instance.pxHeight);

			IBGCBLLKIHA swingOffset = new IBGCBLLKIHA(87, 0);
			__instance.SetFrontHitboxesAndParryBoxes(swingSize, swingOffset);
			// SMASH_TOP_HITBOX and DOWN_AIR_HITBOX use literal sizes, so they stay put when
			// swingSize changes.
			__instance.CreateHitbox("SMASH_TOP_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(120, 120), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(10, 145), fpixel_size), "SMASH_OVERHEAD_HIT", true, default(HHBCPNCDNDH), string.Empty);


			__instance.CreateHitbox("DOWN_AIR_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(120, 170), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(0, -95), fpixel_size), "DOWN_AIR_HIT", false, default(HHBCPNCDNDH), string.Empty);


			// BUNT_HITBOX takes GCPKPHMKLBN from both swingSize and swingOffset and fixes its
			// other values at 128 and -21, so it follows the swing only in its first values.
			PlayerHitbox playerHitbox = __instance.CreateHitbox("BUNT_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(swingSize.GCPKPHMKLBN, HHBCPNCDNDH.NKKIFJJEPOL(128)), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(swingOffset.GCPKPHMKLBN, HHBCPNCDNDH.NKKIFJJEPOL(-21)), fpixel_size), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
			playerHitbox.bunts = true;
			playerHitbox = __instance.CreateHitbox("BUNT_HITBOX2", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(122, 82), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(111, 84), fpixel_size), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
			playerHitbox.bunts = true;
			__instance.CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(40, 40), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(5, -25), fpixel_size), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;

			// SOUNDBLAST_HITBOX has the largest first size value here, 300, against 110, at an
			// offset of 120, -40. playerHitbox is reused so that stunState can be set after
			// creation.
			playerHitbox = __instance.CreateHitbox("SOUNDBLAST_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(300, 110), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(120, -40), fpixel_size), "SOUNDBLAST_HIT", false, __instance.framesDuration60fps(23), string.Empty);
			playerHitbox.stunState = HitstunState.HITSTUN;

			// As for the other characters, the first size value comes from swingSize's
			// CGJJEHPPOAN, the second is 45, and the offset is built from 40.
			__instance.CreateHurtbox("LIE_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(45)), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(40)), fpixel_size));

			// Returning false stops BossPlayer's own SetEntityBoxes from adding a second set of
			// boxes.
			return false;
		}
	}
}
