/*
 * Replaces ElectroPlayer's SetEntityBoxes with a Harmony prefix that creates the character's full
 * set of boxes and returns false so the original method does not run. It builds the movement box
 * and posture hurtboxes, then passes normalPush and normalOffset to SetFrontHitboxesAndParryBoxes.
 * It then adds the smash, down-air, bunt and taunt hitboxes and a lying hurtbox. BUNT_HITBOX, the
 * down-air box and the lying hurtbox are computed from the shared locals, not written as literals.
 * Changing normalPush, normalOffset or smashTopSize therefore reshapes several boxes.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel
{
    internal class ElectroPlayerSetEntityBoxesPatch
    {
        [HarmonyPatch(typeof(ElectroPlayer), "SetEntityBoxes")]
        [HarmonyPrefix]
        public static bool SetEntityBoxes_Prefix(ElectroPlayer __instance)
        {
            // All pixel pairs below are combined with this one value through AJOCFFLIIIH.
            HHBCPNCDNDH pixelSize = World.FPIXEL_SIZE;
            // The movement box and NORMAL_HURTBOX share 70 by pxHeight, so edit both to keep them
            // matching.
            __instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(70, __instance.pxHeight), pixelSize), BoxType.MOVEBOX));
            __instance.moveBox.active = true;
            __instance.CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(70, __instance.pxHeight), pixelSize), IBGCBLLKIHA.GCPFGINDGEM());
            __instance.CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(70, 89), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(35)), pixelSize));
            // CROUCH_HURTBOX is identical to HALF_CROUCH_HURTBOX (70 by 89, offset 35), so both
            // postures present the same hurtbox.
            __instance.CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(70, 89), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(35)), pixelSize));
            // The landing hurtbox is taller (119) and sits lower (offset 20) than the crouch
            // boxes.
            __instance.CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(70, 119), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(20)), pixelSize));
            // Raw pixel pairs; SetFrontHitboxesAndParryBoxes receives normalPush and normalOffset
            // unconverted, and the bunt and lying boxes convert their components themselves.
            IBGCBLLKIHA normalPush = new IBGCBLLKIHA(130, __instance.pxHeight);
            IBGCBLLKIHA normalOffset = new IBGCBLLKIHA(55, 0);
            IBGCBLLKIHA smashTopSize = new IBGCBLLKIHA(110, 90);
            IBGCBLLKIHA smashTopOffset = new IBGCBLLKIHA(0, 127);
            __instance.SetFrontHitboxesAndParryBoxes(normalPush, normalOffset);
            // Only this smash box passes true; the other hitboxes here pass false.
            __instance.CreateHitbox("SMASH_TOP_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(smashTopSize, pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(smashTopOffset, pixelSize), "SMASH_OVERHEAD_HIT", true, default(HHBCPNCDNDH), string.Empty);
            // Down-air width is taken from smashTopSize.GCPKPHMKLBN with 1.1. With smashTopSize at
            // (110, 90), changing its first value resizes this box too.
            __instance.CreateHitbox("DOWN_AIR_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(smashTopSize.GCPKPHMKLBN, pixelSize), HHBCPNCDNDH.NKKIFJJEPOL(1.1m)), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(170), pixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(0), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(-95), pixelSize)), "DOWN_AIR_HIT", false, default(HHBCPNCDNDH), string.Empty);
            // Size is normalPush.GCPKPHMKLBN with normalPush.CGJJEHPPOAN scaled by 0.075. The
            // offset combines normalOffset.CGJJEHPPOAN through FCKBPDNEAOG with
            // normalPush.CGJJEHPPOAN scaled by 0.125. Changing normalPush from (130, pxHeight)
            // therefore moves and resizes this box.
            PlayerHitbox playerHitbox = __instance.CreateHitbox("BUNT_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(normalPush.GCPKPHMKLBN, pixelSize), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(normalPush.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.075m)), pixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(normalOffset.GCPKPHMKLBN, pixelSize), HHBCPNCDNDH.FCKBPDNEAOG(normalOffset.CGJJEHPPOAN, HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(normalPush.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.125m)), pixelSize))), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
            playerHitbox.bunts = true;
            // The second bunt box uses fixed values (85 by 80 at 77.5, 80) and does not follow
            // normalPush.
            playerHitbox = __instance.CreateHitbox("BUNT_HITBOX2", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(85, 80), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(77.5m), HHBCPNCDNDH.NKKIFJJEPOL(80)), pixelSize)
                , "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
            playerHitbox.bunts = true;
            // Uses the BUNT_HIT name and 0.08 like the bunt boxes, with bunts set directly on the
            // returned hitbox.
            __instance.CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(75, 60), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(100), HHBCPNCDNDH.NKKIFJJEPOL(65)), pixelSize)
                , "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
            // Width is normalPush.CGJJEHPPOAN, tying the lying hurtbox to the front box settings.
            __instance.CreateHurtbox("LIE_HURTBOX"
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(normalPush.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(45)), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(40)), pixelSize));
            // False makes Harmony skip ElectroPlayer's own SetEntityBoxes.
            return false;
        }
    }
}
