/*
 * Replaces the player's SetEntityValues with a fixed table of movement, gravity, swing, bunt,
 * smash, parry and charge tunings. Most durations come from framesDuration60fps with a frame
 * count. Parry and deflect timings come from parryCalculation combined with a count through
 * AJOCFFLIIIH. Speeds come from a number combined with pixel60Size or World.FPIXEL_SIZE. Because
 * the prefix returns false, any field the original would set and this body doesn't is left
 * untouched.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel
{
    class PLAYERSetEntityValuesPatch
    {
        [HarmonyPatch(typeof(PlayerEntity))]
        [HarmonyPatch("SetEntityValues")]
        [HarmonyPrefix]
        public static bool SetEntityValues_Prefix(PlayerEntity __instance)
        {
            // pixel60Size is read once and reused, and deflectVelocity alone uses
            // World.FPIXEL_SIZE instead. Speeds combine a number with pixel60Size, and
            // gravityForceUp, gravityForceApex, groundAcc and airDeacc then also combine with 60,
            // while gravityForce, knockbackGravity and the stun decelerations are plain numbers.
            // apexIn and apexOut both start from 4.0, but apexOut goes through GANELPBAOPN first.
            // Several fields copy earlier ones, so order matters. maxGravity takes
            // gravityForceFastFall, groundAcc and groundDeacc share one value, and airAcc takes
            // groundAcc. hitAngleUpForward copies hitAngleUp, which this body never sets. Moving a
            // copy above its source would read a stale value.
            HHBCPNCDNDH pixel60Size = World.FPIXEL60_SIZE;
            // parryCalculation feeds three timings: parryHitstunDuration with 15,
            // parryKnockbackDurationStandard with 29, and deflectWindUpDuration with 11. Changing
            // it changes all three together.
            HHBCPNCDNDH parryCalculation = HHBCPNCDNDH.FCGOICMIBEA(HHBCPNCDNDH.GNIKMEGGCEP, HHBCPNCDNDH.NKKIFJJEPOL(60.0m)); // Standard frame size

            ((AbilityEntity)__instance).chargeMaxDuration = ((Entity)__instance).framesDuration60fps(19);
            ((AbilityEntity)__instance).fullChargeMargin = ((Entity)__instance).framesDuration60fps(4);
            ((GetHitPlayerEntity)__instance).getHitKillDuration = ((Entity)__instance).framesDuration60fps(26);
            ((GetHitPlayerEntity)__instance).deathRattle = HHBCPNCDNDH.NKKIFJJEPOL(1.0m);
            ((GetHitPlayerEntity)__instance).getHitDuration = ((Entity)__instance).framesDuration60fps(6);
            ((HittingEntity)__instance).parryHitstunDuration = HHBCPNCDNDH.AJOCFFLIIIH(parryCalculation, HHBCPNCDNDH.NKKIFJJEPOL(15));
            ((AbilityEntity)__instance).parryKnockbackDurationStandard = HHBCPNCDNDH.AJOCFFLIIIH(parryCalculation, HHBCPNCDNDH.NKKIFJJEPOL(29));
            ((HittingEntity)__instance).parryKnockbackSpeed = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(13.0m), pixel60Size);
            ((AttackingEntity)__instance).deflectVelocity = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(16.0m), World.FPIXEL_SIZE);
            ((AbilityEntity)__instance).deflectWindUpDuration = HHBCPNCDNDH.AJOCFFLIIIH(parryCalculation, HHBCPNCDNDH.NKKIFJJEPOL(11.0m));
            ((MovableEntity)__instance).slideDeacc = HHBCPNCDNDH.NKKIFJJEPOL(13);
            ((MovableEntity)__instance).autoSlideDeacc = HHBCPNCDNDH.NKKIFJJEPOL(34);
            ((MovableEntity)__instance).crouchInDuration = HHBCPNCDNDH.NKKIFJJEPOL(0.03m);
            ((MovableEntity)__instance).crouchOutDuration = HHBCPNCDNDH.NKKIFJJEPOL(0.03m);
            ((MovableEntity)__instance).crouchMinDuration = HHBCPNCDNDH.NKKIFJJEPOL(0.09m);
            ((MovableEntity)__instance).maxAirMove = HHBCPNCDNDH.NKKIFJJEPOL(6.0m);
            ((MovableEntity)__instance).extraJumpAmount = 1;
            ((MovableEntity)__instance).landDuration = ((Entity)__instance).framesDuration60fps(5);
            ((MovableEntity)__instance).turnRunFrames = 14;
            ((AbilityEntity)__instance).preWindUpDuration = ((Entity)__instance).framesDuration60fps(6);
            ((AbilityEntity)__instance).windUpDuration = ((Entity)__instance).framesDuration60fps(7);
            ((AbilityEntity)__instance).swing1Duration = ((Entity)__instance).framesDuration60fps(4);
            ((AbilityEntity)__instance).swing2Duration = ((Entity)__instance).framesDuration60fps(3);
            ((AbilityEntity)__instance).followThroughDuration = ((Entity)__instance).framesDuration60fps(8);
            ((AbilityEntity)__instance).swingReturnDuration = ((Entity)__instance).framesDuration60fps(3);
            ((AbilityEntity)__instance).preBuntDuration = ((Entity)__instance).framesDuration60fps(4);
            ((AbilityEntity)__instance).buntInDuration = ((Entity)__instance).framesDuration60fps(10);
            ((AbilityEntity)__instance).buntWooshDuration = ((Entity)__instance).framesDuration60fps(3);
            ((AbilityEntity)__instance).buntOutDuration = ((Entity)__instance).framesDuration60fps(8);
            ((AbilityEntity)__instance).smashWindUpDuration = ((Entity)__instance).framesDuration60fps(5);
            ((AbilityEntity)__instance).smashReadyDuration = ((Entity)__instance).framesDuration60fps(9);
            ((AbilityEntity)__instance).smashOverheadSwingDuration = ((Entity)__instance).framesDuration60fps(4);
            ((AbilityEntity)__instance).smashFrontSwingDuration = ((Entity)__instance).framesDuration60fps(3);
            ((AbilityEntity)__instance).smashOutDuration = ((Entity)__instance).framesDuration60fps(11);
            ((AbilityEntity)__instance).expressWindUpDuration = HHBCPNCDNDH.NKKIFJJEPOL(1.0m);
            ((AbilityEntity)__instance).expressCooldownDuration = HHBCPNCDNDH.NKKIFJJEPOL(1.2m);
            ((Entity)__instance).gravityForce = HHBCPNCDNDH.NKKIFJJEPOL(54);
            ((MovableEntity)__instance).gravityForceUp = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(1.0m), pixel60Size), HHBCPNCDNDH.NKKIFJJEPOL(60));
            ((MovableEntity)__instance).gravityForceApex = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(0.3m), pixel60Size), HHBCPNCDNDH.NKKIFJJEPOL(60));
            ((MovableEntity)__instance).jumpPower = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(22.0m), pixel60Size);
            ((MovableEntity)__instance).groundAcc = ((MovableEntity)__instance).groundDeacc = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(2.0m), pixel60Size), HHBCPNCDNDH.NKKIFJJEPOL(60));
            ((MovableEntity)__instance).airDeacc = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(0.4m), pixel60Size), HHBCPNCDNDH.NKKIFJJEPOL(60));
            ((MovableEntity)__instance).maxMove = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(11.0m), pixel60Size);
            ((MovableEntity)__instance).apexIn = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(4.0m), pixel60Size);
            ((MovableEntity)__instance).apexOut = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.GANELPBAOPN(HHBCPNCDNDH.NKKIFJJEPOL(4.0m)), pixel60Size);
            ((MovableEntity)__instance).gravityForceFastFall = HHBCPNCDNDH.AJOCFFLIIIH(HHBCPNCDNDH.NKKIFJJEPOL(24.0m), pixel60Size);
            ((Entity)__instance).maxGravity = ((MovableEntity)__instance).gravityForceFastFall;
            ((MovableEntity)__instance).knockbackGravity = HHBCPNCDNDH.NKKIFJJEPOL(58m);
            ((MovableEntity)__instance).stunGroundDeacc = HHBCPNCDNDH.NKKIFJJEPOL(31m);
            ((MovableEntity)__instance).stunAirDeacc = HHBCPNCDNDH.NKKIFJJEPOL(7.2m);
            ((AttackingEntity)__instance).hitAngleUpForward = ((AttackingEntity)__instance).hitAngleUp;
            ((MovableEntity)__instance).startRunDuration = ((Entity)__instance).framesDuration60fps(9);
            ((MovableEntity)__instance).airAcc = ((MovableEntity)__instance).groundAcc;
            // The two parry windows, 10 and 24 frames, are set through the PlayerEntity reference
            // itself and use framesDuration60fps rather than parryCalculation.
            __instance.startParryBeforeEndMinusThis = ((Entity)__instance).framesDuration60fps(10);
            __instance.minimumParryDuration = ((Entity)__instance).framesDuration60fps(24);
            ((MovableEntity)__instance).canJumpCancelCharge = true;
            // Because the original is skipped, literals such as extraJumpAmount 1, turnRunFrames
            // 14 and canJumpCancelCharge true are the final values.
            return false;
        }
    }
}
