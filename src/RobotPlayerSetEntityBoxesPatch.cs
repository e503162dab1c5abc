/*
 * Harmony prefix that replaces RobotPlayer.SetEntityBoxes and returns false so the original is
 * skipped. It keeps the layout shared with the Kid and Pong patches: move box, stance hurtboxes,
 * SetFrontHitboxesAndParryBoxes with the swing pair, then the overhead smash, down-air, two bunt
 * and taunt hitboxes and the lying hurtbox. It also adds KICKFLIP and KICKFLIP_CEILING hitboxes
 * before the swing values are set up. The move box, NORMAL_HURTBOX and swingSize draw on pxHeight,
 * while BUNT_HITBOX and DOWN_AIR_HITBOX are derived from the swing and smash-top values, as in
 * Pong.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel;

/// <summary>
/// The target is named by string, so this must match the member name on RobotPlayer exactly.
/// </summary>
[HarmonyPatch(typeof(RobotPlayer), "SetEntityBoxes")]
internal class RobotPlayerSetEntityBoxesPatch
{
	[HarmonyPrefix]
	public static bool SetEntityBoxes_Prefix(RobotPlayer __instance)
	{
		HHBCPNCDNDH fpixelSize = World.FPIXEL_SIZE;
		// moveBox is assigned before the next statement switches it on, because that statement
		// reads the field back through MovableEntity.
		__instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, __instance.pxHeight), fpixelSize), BoxType.MOVE, false));
		((MovableEntity)__instance).moveBox.active = true;
		((AttackingEntity)__instance).CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, ((PlayerEntity)__instance).pxHeight), fpixelSize), IBGCBLLKIHA.GCPFGINDGEM());
		((AttackingEntity)__instance).CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, 104), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(21)), fpixelSize));
		((AttackingEntity)__instance).CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 70), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(38)), fpixelSize));
		((AttackingEntity)__instance).CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 100), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(23)), fpixelSize));
		((AbilityEntity)__instance).CreateHitbox("KICKFLIP", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(150, 130), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(0, -47), fpixelSize), "ROBOT_KICKFLIP_HIT", false, default(HHBCPNCDNDH), string.Empty);
		((AbilityEntity)__instance).CreateHitbox("KICKFLIP_CEILING", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(150, 130), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(0, 100), fpixelSize), "ROBOT_KICKFLIP_CEILING_HIT", false, default(HHBCPNCDNDH), string.Empty);
		// swingSize feeds the front boxes, BUNT_HITBOX's size and offset, and LIE_HURTBOX's width
		// through CGJJEHPPOAN. Because it follows pxHeight, all of those change with that field.
		IBGCBLLKIHA swingSize = new IBGCBLLKIHA(124, ((PlayerEntity)__instance).pxHeight);
		IBGCBLLKIHA swingOffset = new IBGCBLLKIHA(57, 0);
		// smashTopSize.GCPKPHMKLBN also feeds the down-air width with 1.1, so changing the 110
		// here changes DOWN_AIR_HITBOX as well as SMASH_TOP_HITBOX.
		IBGCBLLKIHA smashTopSize = new IBGCBLLKIHA(110, 62);
		// smashTopOffset is read only by SMASH_TOP_HITBOX.
		IBGCBLLKIHA smashTopOffset = new IBGCBLLKIHA(0, 104);
		((PlayerEntity)__instance).SetFrontHitboxesAndParryBoxes(swingSize, swingOffset);
		((AbilityEntity)__instance).CreateHitbox("SMASH_TOP_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(smashTopSize, fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(smashTopOffset, fpixelSize), "SMASH_OVERHEAD_HIT", true, default(HHBCPNCDNDH), string.Empty);
		((AbilityEntity)__instance).CreateHitbox("DOWN_AIR_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(smashTopSize.GCPKPHMKLBN, fpixelSize), HHBCPNCDNDH.NKKIFJJEPOL(1.1m)), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(170), fpixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(0), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(-95), fpixelSize)), "DOWN_AIR_HIT", false, default(HHBCPNCDNDH), string.Empty);
		// Same expression as Pong's BUNT_HITBOX, but swingSize.CGJJEHPPOAN here comes from
		// pxHeight rather than a literal 148, so the 0.75 and 0.125 terms follow the Robot's
		// pxHeight.
		PlayerHitbox playerHitbox = ((AbilityEntity)__instance).CreateHitbox("BUNT_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(swingSize.GCPKPHMKLBN, fpixelSize), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.75m)), fpixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(swingOffset.GCPKPHMKLBN, fpixelSize), HHBCPNCDNDH.FCKBPDNEAOG(swingOffset.CGJJEHPPOAN, HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.125m)), fpixelSize))), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
		// playerHitbox is reused on the next statement, so bunts must be set here while it still
		// refers to BUNT_HITBOX.
		playerHitbox.bunts = true;
		// BUNT_HITBOX2 is fixed at 89 by 76 with both offset components at 74.5, so it does not
		// follow swingSize.
		playerHitbox = ((AbilityEntity)__instance).CreateHitbox("BUNT_HITBOX2", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(89, 76), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(74.5m), HHBCPNCDNDH.NKKIFJJEPOL(74.5m)), fpixelSize), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
		// As in Pong, only BUNT_HITBOX2 gets HitstunState 29. The first bunt box and the taunt box
		// leave stunState as CreateHitbox set it.
		playerHitbox.stunState = (HitstunState)29;
		// The taunt box on the next statement is marked bunts the same way, but through the return
		// value of CreateHitbox instead of this local.
		playerHitbox.bunts = true;
		((AbilityEntity)__instance).CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(110, 30), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(5m), HHBCPNCDNDH.NKKIFJJEPOL(-65m)), fpixelSize), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
		((AttackingEntity)__instance).CreateHurtbox("LIE_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(swingSize.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(45)), fpixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(40)), fpixelSize));
		// Returning false skips RobotPlayer's own SetEntityBoxes, so every box the Robot needs has
		// to be created in this method.
		return false;
	}
}
