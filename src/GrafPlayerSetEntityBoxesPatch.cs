/*
 * Replaces GrafPlayer's SetEntityBoxes with a Harmony prefix. It builds the movement box, three
 * hurtboxes and a graffiti hitbox, and sets the normal hitboxes. It then runs the base
 * PlayerEntity.SetEntityBoxes directly, so the base setup still happens without GrafPlayer's own
 * version.
 */
using System;
using GameplayEntities;
using HarmonyLib;

namespace priberel
{
    internal class GrafPlayerSetEntityBoxesPatch
    {
        [HarmonyPatch(typeof(GrafPlayer), "SetEntityBoxes")]
        [HarmonyPrefix]
        public static bool SetEntityBoxes_Prefix(GrafPlayer __instance)
        {
            HHBCPNCDNDH pixelSize = World.FPIXEL_SIZE;
            __instance.moveBox = __instance.AddBox(new Box(__instance.GetPosition(), IBGCBLLKIHA.GCPFGINDGEM(), IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, __instance.pxHeight), pixelSize), BoxType.MOVEBOX));
            __instance.moveBox.active = true;
            __instance.CreateHurtbox("NORMAL_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, __instance.pxHeight), pixelSize), IBGCBLLKIHA.GCPFGINDGEM());
            __instance.CreateHurtbox("HALF_CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(60, 96), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(21)), pixelSize));
            __instance.CreateHurtbox("CROUCH_HURTBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(80, 64), pixelSize), IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.DABJBJIFJNL(), HHBCPNCDNDH.NKKIFJJEPOL(37)), pixelSize));
            // The graffiti box uses NO_ABILITYSTATE instead of a hit name and is kept in
            // graffitiBox. The flags set next are made on that stored reference.
            __instance.graffitiBox = __instance.CreateHitbox("GRAFFITI_HITBOX", IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(150, 78), pixelSize), IBGCBLLKIHA.GCPFGINDGEM(), Abilities.AbilityState.NO_ABILITYSTATE, false, default(HHBCPNCDNDH), string.Empty);
            __instance.graffitiBox.parentless = true;
            __instance.graffitiBox.checkByHand = true;
            __instance.graffitiBox.cantClash = true;
            // Uses SetNormalHitboxes with four pairs, where the other characters call
            // SetFrontHitboxesAndParryBoxes.
            __instance.SetNormalHitboxes(new IBGCBLLKIHA(120, __instance.pxHeight), new IBGCBLLKIHA(55, 0), new IBGCBLLKIHA(110, 100), new IBGCBLLKIHA(0, 88));
            // virtualCall false binds the delegate to PlayerEntity's own implementation. Calling
            // it therefore runs the base method instead of dispatching back to GrafPlayer's
            // override and this prefix.
            AccessTools.MethodDelegate<Action>(AccessTools.Method(typeof(PlayerEntity), "SetEntityBoxes"), __instance, false, null)();
            // False stops GrafPlayer's original SetEntityBoxes from running after the base call
            // above.
            return false;
        }
    }
}
