/*
 * Replaces the bag character's box setup with a Harmony prefix that returns false, so this body
 * runs instead of the game's own BagPlayer.SetEntityBoxes. It adds a move box and hurtboxes, then
 * passes the swing size and offset to SetFrontHitboxesAndParryBoxes, which the companion prefix
 * handles. After that it adds smash, down-air, bunt and taunt hitboxes and a lying hurtbox, and
 * finally calls the PlayerEntity version of SetEntityBoxes directly. Most sizes and offsets are
 * written as plain numbers and combined with World.FPIXEL_SIZE through AJOCFFLIIIH before they
 * reach the box methods.
 */
using System;
using GameplayEntities;
using HarmonyLib;
using UnityEngine;
using BepInEx;
using BepInEx.Configuration;

namespace priberel
{
    class BagPlayerSetEntityBoxesPatch
    {
        [HarmonyPatch(typeof(GameplayEntities.BagPlayer), "SetEntityBoxes")]
        [HarmonyPrefix]
        public static bool SetEntityBoxes_Prefix(BagPlayer __instance)
        {
			// The scale value is read once and reused, so every box below is built against the
			// same value.
			HHBCPNCDNDH fpixel_size = World.FPIXEL_SIZE;
			// The move box is kept in moveBox and switched on at once. Its size, 60 by pxHeight,
			// matches NORMAL_HURTBOX, and its offset comes from GCPFGINDGEM.
			__instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, __instance.pxHeight), fpixel_size), BoxType.MOVE, false));
			__instance.moveBox.active = true;
			__instance.CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, __instance.pxHeight), fpixel_size), IBGCBLLKIHA.GCPFGINDGEM());
			// The two crouch hurtboxes use smaller second size values (96, then 64 with a first
			// value of 80). Each offset is built from DABJBJIFJNL with its own amount, 21 and 37,
			// before scaling.
			__instance.CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, 96), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(21)), fpixel_size));
			__instance.CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 64), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(37)), fpixel_size));
			// swingSize and swingOffset are shared inputs: the front boxes, both bunt hitboxes and
			// LIE_HURTBOX read from them, so editing these values moves several boxes at once.
			IBGCBLLKIHA swingSize = new IBGCBLLKIHA(110, __instance.pxHeight);
			IBGCBLLKIHA swingOffset = new IBGCBLLKIHA(55, 0);
			// smashTopSize sets the geometry of SMASH_TOP_HITBOX and also feeds the first size
			// value of DOWN_AIR_HITBOX.
			IBGCBLLKIHA smashTopSize = new IBGCBLLKIHA(110, 85);
			IBGCBLLKIHA smashTopOffset = new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(0), HHBCPNCDNDH.NKKIFJJEPOL(113.5m));
			// The front swing, parry, counter-parry and grab boxes and LANDING_HURTBOX are all
			// created inside this call, before the top and air hitboxes below.
			__instance.SetFrontHitboxesAndParryBoxes(swingSize, swingOffset);
			__instance.CreateHitbox("SMASH_TOP_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(smashTopSize, fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(smashTopOffset, fpixel_size), "SMASH_OVERHEAD_HIT", true, default(HHBCPNCDNDH), string.Empty);
			// The first size value is smashTopSize's GCPKPHMKLBN (110), scaled and then combined
			// with 1.1. The second size value (170) and the offset (0, -95) are fixed numbers, and
			// false is passed where the smash hitboxes pass true.
			__instance.CreateHitbox("DOWN_AIR_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(smashTopSize.GCPKPHMKLBN, fpixel_size), HHBCPNCDNDH.NKKIFJJEPOL(1.1m)), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(170), fpixel_size)), new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(0), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(-95), fpixel_size)), "DOWN_AIR_HIT", false, default(HHBCPNCDNDH), string.Empty);
			// BUNT_HITBOX takes swingSize's GCPKPHMKLBN unchanged and its CGJJEHPPOAN with 0.75.
			// Its offset joins swingOffset's CGJJEHPPOAN through FCKBPDNEAOG with the swing's
			// CGJJEHPPOAN and 0.125, so changing swingSize also moves this box.
			PlayerHitbox playerHitbox = __instance.CreateHitbox("BUNT_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(swingSize.GCPKPHMKLBN, fpixel_size), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.75m)), fpixel_size)), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(swingOffset.GCPKPHMKLBN, fpixel_size), HHBCPNCDNDH.FCKBPDNEAOG(swingOffset.CGJJEHPPOAN, HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.125m)), fpixel_size))), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
			// CreateHitbox takes no argument for bunts, so the flag is set on the returned object.
			// The same is done for BUNT_HITBOX2 and the taunt box.
			playerHitbox.bunts = true;
			playerHitbox = __instance.CreateHitbox("BUNT_HITBOX2", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(80), fpixel_size), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.GAFCIOAEGKD(HHBCPNCDNDH.NKKIFJJEPOL(40), HHBCPNCDNDH.AJOCFFLIIIH(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.25m))), fpixel_size)), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(70), fpixel_size), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.FCKBPDNEAOG(HHBCPNCDNDH.GAFCIOAEGKD(HHBCPNCDNDH.AJOCFFLIIIH(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.5m)), HHBCPNCDNDH.NKKIFJJEPOL(20)), HHBCPNCDNDH.AJOCFFLIIIH(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.125m))), fpixel_size)), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
			playerHitbox.bunts = true;
			__instance.CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(55, 40), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, -55), fpixel_size), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
			// The first size value comes from swingSize's CGJJEHPPOAN and the second from 45, so
			// this hurtbox follows the swing box in one dimension.
			__instance.CreateHurtbox("LIE_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(45)), fpixel_size), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(40)), fpixel_size));
			// The base SetEntityBoxes, not this patched override, is called after all boxes are
			// added. The boxes above are in place before it runs.
			AccessTools.MethodDelegate<Action>(AccessTools.Method(typeof(PlayerEntity), "SetEntityBoxes"), __instance, false, null)();

			// Returning false makes Harmony skip BagPlayer's own SetEntityBoxes, so its boxes are
			// not added a second time.
			return false;
        }
    }
}
