/*
 * Replaces CandyPlayer's SetEntityBoxes with a Harmony prefix that builds the character's boxes
 * itself. It creates the movement box, four posture hurtboxes, the front hitboxes and parry boxes,
 * the smash, down-air, bunt and taunt hitboxes, and a lying hurtbox. Sizes and offsets are written
 * as pixel pairs, and each pair goes through AJOCFFLIIIH with World.FPIXEL_SIZE before use. A few
 * boxes are derived from the shared locals normalPush and smashTopSize, so editing those values
 * changes more than one box. Returning false makes Harmony skip the original method.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel
{
    internal class CandyPlayerSetEntityBoxesPatch
    {
        [HarmonyPatch(typeof(CandyPlayer), "SetEntityBoxes")]
        [HarmonyPrefix]
        public static bool SetEntityBoxes_Prefix(CandyPlayer __instance)
        {
            // Read once and reused for every conversion below, so all boxes scale from the same
            // value.
            HHBCPNCDNDH pixelSize = World.FPIXEL_SIZE;
            // The movement box and NORMAL_HURTBOX both use 60 by pxHeight with the GCPFGINDGEM
            // offset, so the two stay the same size only while both are edited together.
            __instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, __instance.pxHeight), pixelSize), BoxType.MOVEBOX));
            __instance.moveBox.active = true;
            __instance.CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, __instance.pxHeight), pixelSize), IBGCBLLKIHA.GCPFGINDGEM());
            __instance.CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, 110), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(21)), pixelSize));
            __instance.CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 74), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(39)), pixelSize));
            // LANDING_HURTBOX repeats CROUCH_HURTBOX exactly (80 by 74, offset 39 from
            // DABJBJIFJNL), so a landing player has the crouching hurtbox.
            __instance.CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 74), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(39)), pixelSize));
            // These four pairs stay in raw pixels here. normalPush and normalOffset are handed to
            // SetFrontHitboxesAndParryBoxes as they are, and normalPush is read again for the
            // lying hurtbox.
            IBGCBLLKIHA normalPush = new IBGCBLLKIHA(124, __instance.pxHeight);
            IBGCBLLKIHA normalOffset = new IBGCBLLKIHA(57, 0);
            IBGCBLLKIHA smashTopSize = new IBGCBLLKIHA(110, 70);
            IBGCBLLKIHA smashTopOffset = new IBGCBLLKIHA(0, 111);
            __instance.SetFrontHitboxesAndParryBoxes(normalPush, normalOffset);
            // Only this smash box passes true; the down-air, bunt and taunt boxes pass false.
            __instance.CreateHitbox("SMASH_TOP_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(smashTopSize, pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(smashTopOffset, pixelSize), "SMASH_OVERHEAD_HIT", true, default(HHBCPNCDNDH), string.Empty);
            // Down-air box width is derived from smashTopSize.GCPKPHMKLBN and 1.1, so editing
            // smashTopSize for the smash box also resizes this box.
            __instance.CreateHitbox("DOWN_AIR_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(smashTopSize.GCPKPHMKLBN, pixelSize), HHBCPNCDNDH.NKKIFJJEPOL(1.1m)), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(170), pixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(0), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(-95), pixelSize)), "DOWN_AIR_HIT", false, default(HHBCPNCDNDH), string.Empty);
            // The bunt and taunt boxes pass 0.08 where the smash and down-air boxes pass default,
            // and each gets bunts set on the returned hitbox.
            PlayerHitbox playerHitbox = __instance.CreateHitbox("BUNT_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(90, 78), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(75, 77), pixelSize), "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
            playerHitbox.bunts = true;
            playerHitbox = __instance.CreateHitbox("BUNT_HITBOX2", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(126, 114), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(57, -19), pixelSize)
                , "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
            playerHitbox.bunts = true;
            // Reuses the BUNT_HIT name and sets bunts on the returned value in the same statement,
            // which relies on CreateHitbox returning a hitbox.
            __instance.CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(40, 40), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(15, 0), pixelSize)
                , "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
            // Width is taken from normalPush.CGJJEHPPOAN, so changing normalPush also resizes this
            // lying hurtbox.
            __instance.CreateHurtbox("LIE_HURTBOX"
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(normalPush.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(45)), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(40)), pixelSize));
            // False stops Harmony from running CandyPlayer's own SetEntityBoxes after this prefix.
            return false;
        }
    }
}
