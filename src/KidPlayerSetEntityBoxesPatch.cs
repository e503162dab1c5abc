/*
 * Harmony prefix that replaces KidPlayer.SetEntityBoxes and returns false, so the game's version
 * is skipped. It adds the move box and the stance hurtboxes, then passes Kid's swing size and
 * offset to SetFrontHitboxesAndParryBoxes. After that it adds the overhead smash, down-air, two
 * bunt and taunt hitboxes and the lying hurtbox. The move box, NORMAL_HURTBOX and swingSize take a
 * component from pxHeight, and the remaining boxes are built from literals.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel;

/// <summary>
/// The target method is named by string, so it must match the member name on KidPlayer exactly.
/// </summary>
[HarmonyPatch(typeof(KidPlayer), "SetEntityBoxes")]
internal class KidPlayerSetEntityBoxesPatch
{
	[HarmonyPrefix]
	public static bool SetEntityBoxes_Prefix(KidPlayer __instance)
	{
		HHBCPNCDNDH fpixelSize = World.FPIXEL_SIZE;
		// moveBox has to be assigned before the next statement, because that statement reads the
		// field back through MovableEntity to set active.
		__instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, __instance.pxHeight), fpixelSize), BoxType.MOVE, false));
		((MovableEntity)__instance).moveBox.active = true;
		((AttackingEntity)__instance).CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, ((PlayerEntity)__instance).pxHeight), fpixelSize), IBGCBLLKIHA.GCPFGINDGEM());
		((AttackingEntity)__instance).CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, 96), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(15)), fpixelSize));
		((AttackingEntity)__instance).CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 64), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(31)), fpixelSize));
		((AttackingEntity)__instance).CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 74), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(26)), fpixelSize));
		// LIE_HURTBOX later reads swingSize.CGJJEHPPOAN, so changing this local also changes the
		// lying hurtbox, not only the boxes built from the swing pair.
		IBGCBLLKIHA swingSize = new IBGCBLLKIHA(124, ((PlayerEntity)__instance).pxHeight);
		IBGCBLLKIHA swingOffset = new IBGCBLLKIHA(57, 0);
		// Here smashTopSize and smashTopOffset feed only SMASH_TOP_HITBOX. DOWN_AIR_HITBOX uses
		// its own literals 121, 170 and -95 instead of deriving from them.
		IBGCBLLKIHA smashTopSize = new IBGCBLLKIHA(110, 72);
		IBGCBLLKIHA smashTopOffset = new IBGCBLLKIHA(0, 99);
		((PlayerEntity)__instance).SetFrontHitboxesAndParryBoxes(swingSize, swingOffset);
		((AbilityEntity)__instance).CreateHitbox("SMASH_TOP_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(smashTopSize, fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(smashTopOffset, fpixelSize), "SMASH_OVERHEAD_HIT", true, default(HHBCPNCDNDH), string.Empty);
		((AbilityEntity)__instance).CreateHitbox("DOWN_AIR_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(121, 170), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(0, -95), fpixelSize), "DOWN_AIR_HIT", false, default(HHBCPNCDNDH), string.Empty);
		// 124 and 57 repeat the swingSize and swingOffset values as literals, so they do not
		// change when those locals are edited.
		PlayerHitbox playerHitbox = ((AbilityEntity)__instance).CreateHitbox("BUNT_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(124, 94), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(57, -16), fpixelSize), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
		// The local playerHitbox is reused right after for BUNT_HITBOX2, so bunts must be set here
		// while it still holds the first bunt box.
		playerHitbox.bunts = true;
		// Unlike Pong and Robot, this second bunt box
		// sets no stunState.
		playerHitbox = ((AbilityEntity)__instance).CreateHitbox("BUNT_HITBOX2", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(89, 72), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(74.5m), HHBCPNCDNDH.NKKIFJJEPOL(67)), fpixelSize), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
		// Both bunt boxes and the taunt box share the BUNT_HIT name and the 0.08 value, and each
		// one is marked bunts separately.
		playerHitbox.bunts = true;
		((AbilityEntity)__instance).CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(30, 50), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(10m), HHBCPNCDNDH.NKKIFJJEPOL(83)), fpixelSize), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
		((AttackingEntity)__instance).CreateHurtbox("LIE_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(45)), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(40)), fpixelSize));
		// Returning false skips the original SetEntityBoxes, so every box Kid needs has to be
		// created in this method.
		return false;
	}
}
