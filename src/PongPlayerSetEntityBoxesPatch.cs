/*
 * Harmony prefix that replaces PongPlayer.SetEntityBoxes and returns false. It follows the same
 * order as the Kid and Robot patches, with a few differences. NORMAL_HURTBOX and swingSize use a
 * literal 148 rather than pxHeight. The stance hurtboxes offset from GNBPBDKODEA with negative
 * amounts instead of from DABJBJIFJNL with positive ones. DOWN_AIR_HITBOX and BUNT_HITBOX are
 * computed from smashTopSize, swingSize and swingOffset, where Kid writes literals.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel;

[HarmonyPatch(typeof(PongPlayer), "SetEntityBoxes")]
internal class PongPlayerSetEntityBoxesPatch
{
	[HarmonyPrefix]
	public static bool SetEntityBoxes_Prefix(PongPlayer __instance)
	{
		HHBCPNCDNDH fpixelSize = World.FPIXEL_SIZE;
		// The move box still takes pxHeight while NORMAL_HURTBOX and swingSize use 148, so
		// changing pxHeight resizes only the move box.
		__instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, __instance.pxHeight), fpixelSize), BoxType.MOVE, false));
		((MovableEntity)__instance).moveBox.active = true;
		((AttackingEntity)__instance).CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, 148), fpixelSize), IBGCBLLKIHA.GCPFGINDGEM());
		((AttackingEntity)__instance).CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, 110), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.GNBPBDKODEA(), HHBCPNCDNDH.NKKIFJJEPOL(-19)), fpixelSize));
		((AttackingEntity)__instance).CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 74), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.GNBPBDKODEA(), HHBCPNCDNDH.NKKIFJJEPOL(-38)), fpixelSize));
		((AttackingEntity)__instance).CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 74), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.GNBPBDKODEA(), HHBCPNCDNDH.NKKIFJJEPOL(-38)), fpixelSize));
		// Every box built from swingSize (the front boxes, BUNT_HITBOX and LIE_HURTBOX) follows
		// this value, so changing 148 changes all of them together.
		IBGCBLLKIHA swingSize = new IBGCBLLKIHA(124, 148);
		IBGCBLLKIHA swingOffset = new IBGCBLLKIHA(57, 0);
		// DOWN_AIR_HITBOX takes its width from smashTopSize.GCPKPHMKLBN and 1.1.
		// 110 × 1.1 = 121, the width Kid writes as a literal.
		IBGCBLLKIHA smashTopSize = new IBGCBLLKIHA(110, 64);
		// smashTopOffset is used only by SMASH_TOP_HITBOX. DOWN_AIR_HITBOX takes just
		// smashTopSize.GCPKPHMKLBN and uses its own 170 and -95.
		IBGCBLLKIHA smashTopOffset = new IBGCBLLKIHA(0, 106);
		((PlayerEntity)__instance).SetFrontHitboxesAndParryBoxes(swingSize, swingOffset);
		((AbilityEntity)__instance).CreateHitbox("SMASH_TOP_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(smashTopSize, fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(smashTopOffset, fpixelSize), "SMASH_OVERHEAD_HIT", true, default(HHBCPNCDNDH), string.Empty);
		((AbilityEntity)__instance).CreateHitbox("DOWN_AIR_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(smashTopSize.GCPKPHMKLBN, fpixelSize), HHBCPNCDNDH.NKKIFJJEPOL(1.1m)), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(170), fpixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(0), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(-95), fpixelSize)), "DOWN_AIR_HIT", false, default(HHBCPNCDNDH), string.Empty);
		// Both size and offset are derived from swingSize and swingOffset, using 0.75 and
		// 0.125. The offset combines swingOffset.CGJJEHPPOAN with
		// the scaled swingSize term through FCKBPDNEAOG. The last decimal is 0.08.
		PlayerHitbox playerHitbox = ((AbilityEntity)__instance).CreateHitbox("BUNT_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(swingSize.GCPKPHMKLBN, fpixelSize), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.75m)), fpixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(swingOffset.GCPKPHMKLBN, fpixelSize), HHBCPNCDNDH.FCKBPDNEAOG(swingOffset.CGJJEHPPOAN, HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.125m)), fpixelSize))), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
		// playerHitbox is reassigned on the next statement, so bunts has to be set on the first
		// bunt box before that happens.
		playerHitbox.bunts = true;
		// BUNT_HITBOX2 uses fixed literals that do not follow swingSize. Its offset is 74.5 and
		// 75.5, while Robot uses 74.5 for both.
		playerHitbox = ((AbilityEntity)__instance).CreateHitbox("BUNT_HITBOX2", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(89, 77), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(74.5m), HHBCPNCDNDH.NKKIFJJEPOL(75.5m)), fpixelSize), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
		// stunState is set on BUNT_HITBOX2 only. BUNT_HITBOX keeps whatever value CreateHitbox
		// gave it.
		playerHitbox.stunState = (HitstunState)29;
		// bunts is set after stunState, but the two assignments touch separate fields, so their
		// order here carries no dependency.
		playerHitbox.bunts = true;
		((AbilityEntity)__instance).CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(50, 50), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(77.5m), HHBCPNCDNDH.NKKIFJJEPOL(10.5m)), fpixelSize), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
		((AttackingEntity)__instance).CreateHurtbox("LIE_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(45)), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(40)), fpixelSize));
		// false makes Harmony skip PongPlayer's own SetEntityBoxes, so the boxes above replace
		// that method's boxes rather than being added to them.
		return false;
	}
}
