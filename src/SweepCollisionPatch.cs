/*
 * Replaces swept collision movement. The prefix advances the entity along its velocity in
 * fixed-size steps, calls CheckSweep after each move and stops at the first hit. If no hit occurs,
 * a final placement uses the whole frame's velocity.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel
{
    class SweepCollisionPatch
{
    [HarmonyPatch(typeof(CollidableEntity))]
    [HarmonyPatch("SweepCollision")]
    [HarmonyPrefix]
    public static bool SweepCollision_Prefix(CollidableEntity __instance)
    {
        IBGCBLLKIHA velocity = __instance.entityData.velocity;
        HHBCPNCDNDH velMag = velocity.BIJDJEBEJLL();
        // When the ODMJDNBPOIH test of velMag against DBOMOJGKIFI holds, the direction falls back
        // to GCPFGINDGEM instead of passing velMag to FCGOICMIBEA.
        IBGCBLLKIHA velNorm = !HHBCPNCDNDH.ODMJDNBPOIH(velMag, HHBCPNCDNDH.DBOMOJGKIFI)
            ? IBGCBLLKIHA.FCGOICMIBEA(velocity, velMag)
            : IBGCBLLKIHA.GCPFGINDGEM();
        IBGCBLLKIHA pos = __instance.GetPosition();
        HHBCPNCDNDH size;

        // The exact type test sends classes derived from BallEntity down the
        // GetSmallestCollisionSize path.
        if (__instance.GetType() == typeof(BallEntity))
        {
            size = HHBCPNCDNDH.AJOCFFLIIIH(
                HHBCPNCDNDH.NKKIFJJEPOL(decimal.One),
                World.FPIXEL_SIZE);
        }
        else
        {
            size = __instance.GetSmallestCollisionSize();
        }

        int divs = HHBCPNCDNDH.HGDAIHMEFKC(
            HHBCPNCDNDH.FCGOICMIBEA(
                HHBCPNCDNDH.AJOCFFLIIIH(velMag, World.FDELTA_TIME), size));

        IBGCBLLKIHA step = IBGCBLLKIHA.AJOCFFLIIIH(velNorm, size);

        // The loop runs divs + 1 times. For example, if HGDAIHMEFKC yields 3, iterations 0 to 2
        // each add step, and iteration 3 places the entity from the saved pos using velocity and
        // FDELTA_TIME. A CheckSweep hit breaks out earlier and leaves the entity at the last step.
        for (int i = 0; i <= divs; i++)
        {
            if (i == divs)
            {
                __instance.SetPosition(
                    IBGCBLLKIHA.GAFCIOAEGKD(pos,
                        IBGCBLLKIHA.AJOCFFLIIIH(
                            __instance.entityData.velocity,
                            World.FDELTA_TIME)));
            }
            else
            {
                __instance.SetPosition(
                    IBGCBLLKIHA.GAFCIOAEGKD(__instance.GetPosition(), step));
            }
            if (__instance.CheckSweep())
            {
                break;
            }
        }

        return false;
    }
}
}
