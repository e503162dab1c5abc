/*
 * Replaces CopPlayer's SetEntityBoxes with a Harmony prefix that creates all of the character's
 * boxes and then skips the original method by returning false. It first builds the movement box
 * and the posture hurtboxes, then registers the front hitboxes and parry boxes from normalPush and
 * normalOffset. After that it adds the smash, down-air, bunt and taunt hitboxes and a lying
 * hurtbox. Unlike most boxes here, BUNT_HITBOX has no literal size. Both its size and its offset
 * are computed from normalPush and normalOffset, so those two locals shape several boxes at once.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel
{
    internal class CopPlayerSetEntityBoxesPatch
    {
        [HarmonyPatch(typeof(CopPlayer), "SetEntityBoxes")]
        [HarmonyPrefix]
        public static bool SetEntityBoxes_Prefix(CopPlayer __instance)
        {
            // Every pixel pair below is combined with this one value through AJOCFFLIIIH.
            HHBCPNCDNDH pixelSize = World.FPIXEL_SIZE;
            // The movement box and NORMAL_HURTBOX share 65 by pxHeight, so both need editing
            // together to keep the same width.
            __instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(65, __instance.pxHeight), pixelSize), BoxType.MOVEBOX));
            __instance.moveBox.active = true;
            __instance.CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(65, __instance.pxHeight), pixelSize), IBGCBLLKIHA.GCPFGINDGEM());
            __instance.CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(65, 114), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(17)), pixelSize));
            __instance.CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 90), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(29)), pixelSize));
            // LANDING_HURTBOX uses the same 80 by 90 size and 29 offset as CROUCH_HURTBOX.
            __instance.CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 90), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(29)), pixelSize));
            // Kept in raw pixels because SetFrontHitboxesAndParryBoxes receives them unconverted.
            // The bunt and lying boxes below read their components and convert them separately.
            IBGCBLLKIHA normalPush = new IBGCBLLKIHA(124, __instance.pxHeight);
            IBGCBLLKIHA normalOffset = new IBGCBLLKIHA(57, 0);
            IBGCBLLKIHA smashTopSize = new IBGCBLLKIHA(110, 64);
            IBGCBLLKIHA smashTopOffset = new IBGCBLLKIHA(0, 106);
            __instance.SetFrontHitboxesAndParryBoxes(normalPush, normalOffset);
            __instance.CreateHitbox("SMASH_TOP_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(smashTopSize, pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(smashTopOffset, pixelSize), "SMASH_OVERHEAD_HIT", true, default(HHBCPNCDNDH), string.Empty);
            // Down-air width is derived from smashTopSize.GCPKPHMKLBN and 1.1, so changing
            // smashTopSize for the smash box also resizes this box.
            __instance.CreateHitbox("DOWN_AIR_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(smashTopSize.GCPKPHMKLBN, pixelSize), HHBCPNCDNDH.NKKIFJJEPOL(1.1m)), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(170), pixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(0), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(-95), pixelSize)), "DOWN_AIR_HIT", false, default(HHBCPNCDNDH), string.Empty);
            // Size is normalPush.GCPKPHMKLBN together with normalPush.CGJJEHPPOAN scaled by 0.075.
            // The offset starts from normalOffset and folds in normalPush.CGJJEHPPOAN scaled by
            // 0.125 through FCKBPDNEAOG. Editing normalPush or normalOffset therefore moves and
            // resizes this bunt box as well as the front boxes.
            PlayerHitbox playerHitbox = __instance.CreateHitbox("BUNT_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(normalPush.GCPKPHMKLBN, pixelSize), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(normalPush.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.075m)), pixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(normalOffset.GCPKPHMKLBN, pixelSize), HHBCPNCDNDH.FCKBPDNEAOG(normalOffset.CGJJEHPPOAN, HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(normalPush.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(0.125m)), pixelSize))), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
            playerHitbox.bunts = true;
            // The second bunt box uses fixed fractional pixel values (86.5 by 77 at 75.75, 75.5),
            // independent of normalPush.
            playerHitbox = __instance.CreateHitbox("BUNT_HITBOX2", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(86.5m), HHBCPNCDNDH.NKKIFJJEPOL(77)), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(75.75m), HHBCPNCDNDH.NKKIFJJEPOL(75.5m)), pixelSize)
                , "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
            playerHitbox.bunts = true;
            // Shares the BUNT_HIT name and the 0.08 value with the bunt boxes, and bunts is set on
            // the returned hitbox in the same statement.
            __instance.CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(60), HHBCPNCDNDH.NKKIFJJEPOL(60)), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(58m), HHBCPNCDNDH.NKKIFJJEPOL(53m)), pixelSize)
                , "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
            // Width comes from normalPush.CGJJEHPPOAN, tying the lying hurtbox to the front box
            // settings.
            __instance.CreateHurtbox("LIE_HURTBOX"
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(normalPush.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(45)), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(40)), pixelSize));
            // False makes Harmony skip CopPlayer's own SetEntityBoxes.
            return false;
        }
    }
}
