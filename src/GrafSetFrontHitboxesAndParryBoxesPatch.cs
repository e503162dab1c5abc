/*
 * Harmony prefix that takes over GrafPlayer.SetFrontHitboxesAndParryBoxes and builds Graf's
 * landing hurtbox, its taunt, neutral, smash and grab hitboxes and its two parry boxes itself.
 * Every literal and every component of the sizeSwing and offsetSwing arguments is passed through
 * AJOCFFLIIIH with World.FPIXEL_SIZE before it reaches CreateHurtbox, CreateHitbox or Box.
 * Returning false means the game's own body for this method never runs.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel;

[HarmonyPatch(typeof(GrafPlayer), "SetFrontHitboxesAndParryBoxes")]
internal class GrafSetFrontHitboxesAndParryBoxesPatch
{
	[HarmonyPrefix]
	public static bool SetFrontHitboxesAndParryBoxes_Prefix(GrafPlayer __instance, IBGCBLLKIHA sizeSwing, IBGCBLLKIHA offsetSwing)
	{
		// World.FPIXEL_SIZE is read once here and reused for every box below.
		HHBCPNCDNDH fpixelSize = World.FPIXEL_SIZE;
		__instance.CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 94), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(22)), fpixelSize));
		((AbilityEntity)__instance).CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(40, 60), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(50), HHBCPNCDNDH.NKKIFJJEPOL(10)), fpixelSize), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
		((AbilityEntity)__instance).CreateHitbox("NEUTRAL_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.GAFCIOAEGKD(sizeSwing.GCPKPHMKLBN, HHBCPNCDNDH.NKKIFJJEPOL(14)), fpixelSize), HHBCPNCDNDH.AJOCFFLIIIH(sizeSwing.CGJJEHPPOAN, fpixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.GAFCIOAEGKD(offsetSwing.GCPKPHMKLBN, HHBCPNCDNDH.NKKIFJJEPOL(7)), fpixelSize), HHBCPNCDNDH.AJOCFFLIIIH(offsetSwing.CGJJEHPPOAN, fpixelSize)), "SWING_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0), "SWING_FULLCHARGE_HIT");
		((AbilityEntity)__instance).CreateHitbox("SMASH_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(sizeSwing, fpixelSize), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(offsetSwing.GCPKPHMKLBN, fpixelSize), HHBCPNCDNDH.AJOCFFLIIIH(offsetSwing.CGJJEHPPOAN, fpixelSize)), "SMASH_FRONT_HIT", true, default(HHBCPNCDNDH), string.Empty);
		// parryBox gets the GCPFGINDGEM offset and a fixed 100 by 100 size, so it ignores both
		// swing arguments, and it is made parentless two statements later.
		__instance.parryBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(100, 100), World.FPIXEL_SIZE), BoxType.PARRYING, true));
		// counterParryBox receives exactly the offset and size expressions that SMASH_HITBOX was
		// given, so editing either box alone makes the two drift apart.
		__instance.counterParryBox = __instance.AddBox(new Box(__instance.GetPosition(), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(offsetSwing.GCPKPHMKLBN, fpixelSize), HHBCPNCDNDH.AJOCFFLIIIH(offsetSwing.CGJJEHPPOAN, fpixelSize)), IBGCBLLKIHA.AJOCFFLIIIH(sizeSwing, fpixelSize), BoxType.PARRYING, true));
		((AttackingEntity)__instance).parryBox.parentless = true;
		// GRAB_HITBOX passes sizeSwing and offsetSwing whole through AJOCFFLIIIH, not component by
		// component the way SMASH_HITBOX builds its offset.
		PlayerHitbox playerHitbox = ((AbilityEntity)__instance).CreateHitbox("GRAB_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(sizeSwing, fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(offsetSwing, fpixelSize), "GRAB_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.2m), string.Empty);
		playerHitbox.grabs = true;
		// Of the boxes made in this method, GRAB_HITBOX is the only one marked cantBeParried.
		playerHitbox.cantBeParried = true;
		// false tells Harmony to skip the original method, so any box the original created exists
		// only if it is also listed above.
		return false;
	}
}
