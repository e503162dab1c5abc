/*
 * Replaces CrocPlayer's SetEntityBoxes with a Harmony prefix that builds the movement box, posture
 * hurtboxes, a wall-swing hitbox, front hitboxes and parry boxes, smash, down-air, bunt and taunt
 * hitboxes, and a lying hurtbox. Each size and offset is a pixel pair run through AJOCFFLIIIH with
 * World.FPIXEL_SIZE. The locals normalPush and smashTopSize feed more than one box, so they are
 * shared settings rather than single-box values. Returning false makes Harmony skip the original
 * method.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel
{
    internal class CrocPlayerSetEntityBoxesPatch
    {
        [HarmonyPatch(typeof(CrocPlayer), "SetEntityBoxes")]
        [HarmonyPrefix]
        public static bool SetEntityBoxes_Prefix(CrocPlayer __instance)
        {
            HHBCPNCDNDH pixelSize = World.FPIXEL_SIZE;
            // The movement box height is a fixed 136, while NORMAL_HURTBOX on the next line uses
            // pxHeight. Changing pxHeight therefore affects the hurtbox but not this box.
            __instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 136), pixelSize), BoxType.MOVEBOX));
            __instance.moveBox.active = true;
            __instance.CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, __instance.pxHeight), pixelSize), IBGCBLLKIHA.GCPFGINDGEM());
            // The three posture hurtboxes differ in height and offset: half-crouch is 96 tall at
            // offset 20, crouch is 60 at 38, and landing is 80 at 28. All are 80 wide.
            __instance.CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 96), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(20)), pixelSize));
            __instance.CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 60), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(38)), pixelSize));
            __instance.CreateHurtbox("LANDING_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 80), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(28)), pixelSize));
            // WALL_SWING is registered before the front hitboxes and uses CROC_CLIMB_SWING_HIT
            // with false and the default value, like the down-air box.
            __instance.CreateHitbox("WALL_SWING", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(130, 158), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(55, 11), pixelSize), "CROC_CLIMB_SWING_HIT", false, default(HHBCPNCDNDH), string.Empty);
            // Raw pixel pairs: normalPush and normalOffset go to SetFrontHitboxesAndParryBoxes as
            // they are, and normalPush is read again for the lying hurtbox.
            IBGCBLLKIHA normalPush = new IBGCBLLKIHA(124, __instance.pxHeight);
            IBGCBLLKIHA normalOffset = new IBGCBLLKIHA(57, 0);
            IBGCBLLKIHA smashTopSize = new IBGCBLLKIHA(110, 72);
            IBGCBLLKIHA smashTopOffset = new IBGCBLLKIHA(0, 104);
            __instance.SetFrontHitboxesAndParryBoxes(normalPush, normalOffset);
            // Only this box passes true among the hitboxes built here.
            __instance.CreateHitbox("SMASH_TOP_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(smashTopSize, pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(smashTopOffset, pixelSize), "SMASH_OVERHEAD_HIT", true, default(HHBCPNCDNDH), string.Empty);
            // Down-air width follows smashTopSize.GCPKPHMKLBN with 1.1, tying it to the smash box's
            // size.
            __instance.CreateHitbox("DOWN_AIR_HITBOX", new IBGCBLLKIHA(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(smashTopSize.GCPKPHMKLBN, pixelSize), HHBCPNCDNDH.NKKIFJJEPOL(1.1m)), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(170), pixelSize)), new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(0), HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(-95), pixelSize)), "DOWN_AIR_HIT", false, default(HHBCPNCDNDH), string.Empty);
            // The offset mixes a fractional 79.5 with a whole 71, both wrapped through NKKIFJJEPOL
            // before the pixel conversion.
            PlayerHitbox playerHitbox = __instance.CreateHitbox("BUNT_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(79, 74), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(79.5m), HHBCPNCDNDH.NKKIFJJEPOL(71)), pixelSize)
                , "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
            playerHitbox.bunts = true;
            // The second bunt box (124 by 102 at 57, -17) is close to the normalPush and
            // normalOffset pair but is written as literals, so it does not follow edits to them.
            playerHitbox = __instance.CreateHitbox("BUNT_HITBOX2", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(124, 102), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(57, -17), pixelSize)
                , "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty);
            playerHitbox.bunts = true;
            // Sets bunts on the returned hitbox in the same statement, so it depends on
            // CreateHitbox returning a hitbox.
            __instance.CreateHitbox("TAUNT_ACTION_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(55, 55), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 15), pixelSize)
                , "BUNT_HIT", false, HHBCPNCDNDH.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
            // Width is normalPush.CGJJEHPPOAN, so editing normalPush also changes this hurtbox.
            __instance.CreateHurtbox("LIE_HURTBOX"
                , IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(normalPush.CGJJEHPPOAN, HHBCPNCDNDH.NKKIFJJEPOL(45)), pixelSize)
                , IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(40)), pixelSize));
            // False makes Harmony skip CrocPlayer's own SetEntityBoxes.
            return false;
        }
    }
}
