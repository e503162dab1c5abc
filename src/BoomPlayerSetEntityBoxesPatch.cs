/*
 * Replaces BoomPlayer.SetEntityBoxes with a prefix that returns false and rebuilds all of the
 * character's boxes. It follows the bag patch's order: move box, hurtboxes,
 * SetFrontHitboxesAndParryBoxes with the swing values, then smash, down-air, bunt, taunt and lying
 * boxes. Unlike the bag patch, it adds LANDING_HURTBOX itself and gives most boxes fixed numbers.
 * It does not call PlayerEntity.SetEntityBoxes afterwards.
 */
using GameplayEntities;
using HarmonyLib;
using UnityEngine;
using BepInEx;
using BepInEx.Configuration;

namespace priberel
{
    class BoomPlayerSetEntityBoxesPatch
    {
        [HarmonyPatch(typeof(GameplayEntities.BoomPlayer), "SetEntityBoxes")]
        [HarmonyPrefix]
        public static bool SetEntityBoxes_Prefix(BoomPlayer __instance)
        {
			HHBCPNCDNDH fpixel_size = World.FPIXEL_SIZE;
			// The move box uses a fixed 140 as its second size value, while NORMAL_HURTBOX uses
			// pxHeight, so the two can differ.
			__instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, 140), fpixel_size), BoxType.MOVE, false));
			__instance.moveBox.active = true;
			__instance.CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, __instance.pxHeight), fpixel_size), IBGCBLLKIHA.GCPFGINDGEM());
			__instance.CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, 104), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(18)), fpixel_size));
			__instance.CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 70), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(35)), fpixel_size));
			// LANDING_HURTBOX is added here, before the swing call, with an 80 by 100 size and an
			// offset built from DABJBJIFJNL and 20.
			__instance.CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 100), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(20)), fpixel_size));
			// swingSize and swingOffset feed SetFrontHitboxesAndParryBoxes and LIE_HURTBOX. The
			// bunt boxes repeat 124 and 57 as literals, so editing the swing here does not move
			// them.
			IBGCBLLKIHA swingSize = new IBGCBLLKIHA(124, __instance.pxHeight);
			IBGCBLLKIHA swingOffset = new IBGCBLLKIHA(57, 0);
			// smashTopSize and smashTopOffset give SMASH_TOP_HITBOX its geometry, and
			// smashTopSize's GCPKPHMKLBN (110) also feeds DOWN_AIR_HITBOX.
			IBGCBLLKIHA smashTopSize = new IBGCBLLKIHA(110, 68);
			IBGCBLLKIHA smashTopOffset = new IBGCBLLKIHA(0, 104);
			__instance.SetFrontHitboxesAndParryBoxes(swingSize, swingOffset);
			__instance.CreateHitbox("SMASH_TOP_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(smashTopSize, fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(smashTopOffset, fpixel_size), "SMASH_OVERHEAD_HIT", true, default(HHBCPNCDNDH), string.Empty);
			__instance.CreateHitbox("DOWN_AIR_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(smashTopSize.GCPKPHMKLBN, fpixel_size), HHBCPNCDNDH.NKKIFJJEPOL(1.1m)), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(170), fpixel_size)), new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(0), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(-95), fpixel_size)), "DOWN_AIR_HIT", false, default(HHBCPNCDNDH), string.Empty);
			// BUNT_HITBOX is 124 by 106 at 57, -17. BUNT_HITBOX2 is built from decimals (74.5)
			// through NKKIFJJEPOL. bunts is set on each one after it is created.
			PlayerHitbox playerHitbox = __instance.CreateHitbox("BUNT_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(124, 106), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(57, -17), fpixel_size), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
			playerHitbox.bunts = true;
			playerHitbox = __instance.CreateHitbox("BUNT_HITBOX2", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(89, 74), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(74.5m), HHBCPNCDNDH.NKKIFJJEPOL(73)), fpixel_size), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
			playerHitbox.bunts = true;
			// The taunt box has a negative first offset (-35), the opposite sign from the swing
			// offset of 57.
			__instance.CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 35), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(-35), HHBCPNCDNDH.NKKIFJJEPOL(-5)), fpixel_size), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
			__instance.CreateHurtbox("LIE_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(45)), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(40)), fpixel_size));

			// Returning false means BoomPlayer's own SetEntityBoxes never runs.
			return false;
        }
    }
}
