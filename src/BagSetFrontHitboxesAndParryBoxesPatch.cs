/*
 * Replaces BagPlayer.SetFrontHitboxesAndParryBoxes with a prefix that returns false. It builds the
 * landing hurtbox, the front swing and smash hitboxes, the parry and counter-parry boxes and the
 * grab hitbox from the sizeSwing and offsetSwing its caller passes in. The bag's SetEntityBoxes
 * prefix calls it with 110 by pxHeight and 55, 0.
 */
using GameplayEntities;
using HarmonyLib;
using UnityEngine;
using BepInEx;
using BepInEx.Configuration;

namespace priberel
{
    class BagSetFrontHitboxesAndParryBoxesPatch
    {
        [HarmonyPatch(typeof(GameplayEntities.BagPlayer), "SetFrontHitboxesAndParryBoxes")]
        [HarmonyPrefix]
        public static bool SetFrontHitboxesAndParryBoxes_Prefix(BagPlayer __instance, IBGCBLLKIHA sizeSwing, IBGCBLLKIHA offsetSwing) {
			HHBCPNCDNDH fpixel_SIZE = World.FPIXEL_SIZE;

			__instance.CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 94), fpixel_SIZE), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(22)), fpixel_SIZE));
			// NEUTRAL_HITBOX and SMASH_HITBOX have the same geometry: sizeSwing's GCPKPHMKLBN is
			// combined with 14 and offsetSwing's with 7 through GAFCIOAEGKD. Only the hit names,
			// the flag and the full-charge hit name differ.
			__instance.CreateHitbox("NEUTRAL_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.GAFCIOAEGKD(sizeSwing.GCPKPHMKLBN, HHBCPNCDNDH.NKKIFJJEPOL(14)), fpixel_SIZE), HHBCPNCDNDH.AJOCFFLIIIH(sizeSwing.CGJJEHPPOAN, fpixel_SIZE)), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.GAFCIOAEGKD(offsetSwing.GCPKPHMKLBN, HHBCPNCDNDH.NKKIFJJEPOL(7)), fpixel_SIZE), HHBCPNCDNDH.AJOCFFLIIIH(offsetSwing.CGJJEHPPOAN, fpixel_SIZE)), "SWING_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0), "SWING_FULLCHARGE_HIT");
			__instance.CreateHitbox("SMASH_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.GAFCIOAEGKD(sizeSwing.GCPKPHMKLBN, HHBCPNCDNDH.NKKIFJJEPOL(14)), fpixel_SIZE), HHBCPNCDNDH.AJOCFFLIIIH(sizeSwing.CGJJEHPPOAN, fpixel_SIZE)), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.GAFCIOAEGKD(offsetSwing.GCPKPHMKLBN, HHBCPNCDNDH.NKKIFJJEPOL(7)), fpixel_SIZE), HHBCPNCDNDH.AJOCFFLIIIH(offsetSwing.CGJJEHPPOAN, fpixel_SIZE)), "SMASH_FRONT_HIT", true, default(HHBCPNCDNDH), string.Empty);
			// parryBox has a fixed 100 by 100 size, whatever the swing is. counterParryBox instead
			// copies the swing size and offset.
			__instance.parryBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(100, 100), World.FPIXEL_SIZE), BoxType.PARRYING, true));
			__instance.counterParryBox = __instance.AddBox(new Box(__instance.GetPosition(), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(offsetSwing.GCPKPHMKLBN, fpixel_SIZE), HHBCPNCDNDH.AJOCFFLIIIH(offsetSwing.CGJJEHPPOAN, fpixel_SIZE)), IBGCBLLKIHA.AJOCFFLIIIH(sizeSwing, fpixel_SIZE), BoxType.PARRYING, true));
			// parentless is set only on parryBox after it is added, not on counterParryBox.
			__instance.parryBox.parentless = true;
            // GRAB_HITBOX uses the swing geometry as it is. grabs and cantBeParried are set
            // afterwards because CreateHitbox has no parameter for either.
            PlayerHitbox playerHitbox = __instance.CreateHitbox("GRAB_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(sizeSwing, fpixel_SIZE), IBGCBLLKIHA.AJOCFFLIIIH(offsetSwing, fpixel_SIZE), "GRAB_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.2m), string.Empty);
            playerHitbox.grabs = true;
            playerHitbox.cantBeParried = true;


			// Returning false skips BagPlayer's own method, so these boxes exist only once.
			return false;
        }
    }
}
