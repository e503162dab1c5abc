/*
 * Harmony prefixes that replace several game methods with this program's own values. They cover
 * the skate player's collision boxes, the activation rule of two abilities, the ball's speed and
 * timing values, and the setup of the taunt and eat abilities. Each prefix returns false, so
 * Harmony skips the original body and everything it would have set must be set here. The ball and
 * activation prefixes first call the base-class method through AccessTools, which keeps the
 * inherited part. The box prefix creates TAUNT_ACTION_HITBOX, and two taunt states refer to it by
 * that name.
 */
using System;
using System.Collections.Generic;
using Abilities;
using GameplayEntities;
using HarmonyLib;
using LLHandlers;
using FPS = HHBCPNCDNDH;
using IVE = IBGCBLLKIHA;

namespace priberel
{
    internal class SkatePlayerSetEntityBoxesPatch
    {
        /// <summary>
        /// Replaces SkatePlayer.SetEntityBoxes completely. Box names passed to CreateHurtbox and
        /// CreateHitbox are the keys that ability states use, so renaming one here breaks every
        /// state that lists it.
        /// </summary>
        [HarmonyPatch(typeof(global::GameplayEntities.SkatePlayer), "SetEntityBoxes")]
        [HarmonyPrefix]
        public static bool SetEntityBoxes_Prefix(GameplayEntities.SkatePlayer __instance)
        {
            // Read once and reused, so every literal size and offset below goes through the same
            // pixel scale.
            FPS pixelSize = World.FPIXEL_SIZE;
            // The move box is registered through AddBox, stored on the instance, and then switched
            // on. It is the only box set active here.
            __instance.moveBox = __instance.AddBox(new GameplayEntities.Box(__instance.GetPosition(), IVE.GCPFGINDGEM(), IVE.AJOCFFLIIIH(new IVE(60, __instance.pxHeight), pixelSize), BoxType.MOVE, false));
            __instance.moveBox.active = true;
            // The normal hurtbox uses the same size expression as the move box, so both follow
            // pxHeight.
            __instance.CreateHurtbox("NORMAL_HURTBOX", IVE.AJOCFFLIIIH(new IVE(60, __instance.pxHeight), pixelSize), IVE.GCPFGINDGEM());
            __instance.CreateHurtbox("HALF_CROUCH_HURTBOX", IVE.AJOCFFLIIIH(new IVE(60, 104), pixelSize), IVE.AJOCFFLIIIH(IVE.AJOCFFLIIIH(IVE.DABJBJIFJNL(), FPS.NKKIFJJEPOL(22)), pixelSize));
            __instance.CreateHurtbox("CROUCH_HURTBOX", IVE.AJOCFFLIIIH(new IVE(80, 70), pixelSize), IVE.AJOCFFLIIIH(IVE.AJOCFFLIIIH(IVE.DABJBJIFJNL(), FPS.NKKIFJJEPOL(39)), pixelSize));
            __instance.CreateHurtbox("LANDING_HURTBOX", IVE.AJOCFFLIIIH(new IVE(80, 100), pixelSize), IVE.AJOCFFLIIIH(IVE.AJOCFFLIIIH(IVE.DABJBJIFJNL(), FPS.NKKIFJJEPOL(24)), pixelSize));
            IVE frontBoxSize = new IVE(124, __instance.pxHeight);
            IVE frontBoxOffset = new IVE(57, 0);
            IVE smashTopSize = new IVE(110, 64);
            IVE smashTopOffset = new IVE(0, 106);
            // The front hitboxes and parry boxes come from this size and offset pair, and
            // BUNT_HITBOX below is derived from the same two values. Editing them moves all of
            // those boxes together.
            __instance.SetFrontHitboxesAndParryBoxes(frontBoxSize, frontBoxOffset);
            __instance.CreateHitbox("SMASH_TOP_HITBOX", IVE.AJOCFFLIIIH(smashTopSize, pixelSize), IVE.AJOCFFLIIIH(smashTopOffset, pixelSize), "SMASH_OVERHEAD_HIT", true);
            // Its width is built from smashTopSize.GCPKPHMKLBN and 1.1m, so it tracks the
            // smash-top box. Each component is combined with pixelSize on its own instead of
            // through IVE.AJOCFFLIIIH.
            __instance.CreateHitbox("DOWN_AIR_HITBOX", new IVE(FPS.AJOCFFLIIIH(FPS.AJOCFFLIIIH(smashTopSize.GCPKPHMKLBN, pixelSize), FPS.NKKIFJJEPOL(1.1m)), FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(170), pixelSize)), new IVE(FPS.NKKIFJJEPOL(0), FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(-95), pixelSize)), "DOWN_AIR_HIT", false);
            // Size and offset are built component by component from frontBoxSize and
            // frontBoxOffset, using 0.75m and 0.125m on frontBoxSize.CGJJEHPPOAN. The 0.08m and
            // string.Empty are the extra arguments of this CreateHitbox overload.
            GameplayEntities.PlayerHitbox buntHitbox = __instance.CreateHitbox("BUNT_HITBOX", new IVE(FPS.AJOCFFLIIIH(frontBoxSize.GCPKPHMKLBN, pixelSize), FPS.AJOCFFLIIIH(FPS.AJOCFFLIIIH(frontBoxSize.CGJJEHPPOAN, FPS.NKKIFJJEPOL(0.75m)), pixelSize)), new IVE(FPS.AJOCFFLIIIH(frontBoxOffset.GCPKPHMKLBN, pixelSize), FPS.FCKBPDNEAOG(frontBoxOffset.CGJJEHPPOAN, FPS.AJOCFFLIIIH(FPS.AJOCFFLIIIH(frontBoxSize.CGJJEHPPOAN, FPS.NKKIFJJEPOL(0.125m)), pixelSize))), "BUNT_HIT", false, FPS.NKKIFJJEPOL(0.08m), string.Empty);
            buntHitbox.bunts = true;
            // The variable is reused for the second bunt box. bunts has to be set on each returned
            // hitbox separately.
            buntHitbox = __instance.CreateHitbox("BUNT_HITBOX2", IVE.AJOCFFLIIIH(new IVE(89, 77), pixelSize), IVE.AJOCFFLIIIH(new IVE(FPS.NKKIFJJEPOL(74.5m), FPS.NKKIFJJEPOL(75.5m)), pixelSize), "BUNT_HIT", false, FPS.NKKIFJJEPOL(0.08m), string.Empty);
            buntHitbox.bunts = true;
            // TauntAbility's TAUNT2 and TAUNT_IDLE states list this hitbox by name. It is flagged
            // as bunting inline on the returned object.
            __instance.CreateHitbox("TAUNT_ACTION_HITBOX", IVE.AJOCFFLIIIH(new IVE(40, 40), pixelSize), IVE.AJOCFFLIIIH(new IVE(FPS.NKKIFJJEPOL(11m), FPS.NKKIFJJEPOL(55m)), pixelSize), "BUNT_HIT", false, FPS.NKKIFJJEPOL(0.08m), string.Empty).bunts = true;
            // Its width comes from frontBoxSize.CGJJEHPPOAN, so it changes when frontBoxSize
            // changes.
            __instance.CreateHurtbox("LIE_HURTBOX", IVE.AJOCFFLIIIH(new IVE(frontBoxSize.CGJJEHPPOAN, FPS.NKKIFJJEPOL(45)), pixelSize), IVE.AJOCFFLIIIH(IVE.AJOCFFLIIIH(IVE.DABJBJIFJNL(), FPS.NKKIFJJEPOL(40)), pixelSize));
            // Returning false skips the game's own SetEntityBoxes, so no box outside this method
            // is created.
            return false;
        }
    }
    internal class PongCheckActivationPatch
    {
        /// <summary>
        /// Replaces PongAbility.CheckActivation. __result carries the answer back to the caller.
        /// </summary>
        [HarmonyPatch(typeof(PongAbility), "CheckActivation")]
        [HarmonyPrefix]
        public static bool CheckActivation_Prefix(PongAbility __instance, ref bool __result, bool newPress = true)
        {
            // The hitstun comparison comes first, so the base ability's activation check only runs
            // once that comparison succeeds.
            __result = FPS.HPLPMEAOJPM(__instance.entity.RemainingHitstunTime(), FPS.NKKIFJJEPOL(1.75m)) && AccessTools.MethodDelegate<Func<bool, bool>>(AccessTools.Method(typeof(Ability), "CheckActivation"), __instance, false, null)(newPress);
            // Returning false keeps PongAbility's own check from running after __result is set.
            return false;
        }
    }
    internal class BagCheckActivationPatch
    {
        /// <summary>
        /// Same rule as the pong patch, applied to ShadowAbility.CheckActivation.
        /// </summary>
        [HarmonyPatch(typeof(ShadowAbility), "CheckActivation")]
        [HarmonyPrefix]
        public static bool CheckActivation_Prefix(ShadowAbility __instance, ref bool __result, bool newPress = true)
        {
            // Passing false for virtualCall makes the delegate run Ability's implementation
            // directly. ShadowAbility's override is not re-entered, so this prefix does not fire
            // again.
            __result = FPS.HPLPMEAOJPM(__instance.entity.RemainingHitstunTime(), FPS.NKKIFJJEPOL(1.75m)) && AccessTools.MethodDelegate<Func<bool, bool>>(AccessTools.Method(typeof(Ability), "CheckActivation"), __instance, false, null)(newPress);
            return false;
        }
    }

    internal class BALLSetEntityValuesPatch
    {
        /// <summary>
        /// Replaces BallEntity.SetEntityValues. The inherited values are kept, and every
        /// ball-specific value is set below.
        /// </summary>
        [HarmonyPatch(typeof(BallEntity), "SetEntityValues")]
        [HarmonyPrefix]
        public static bool SetEntityValues_Prefix(BallEntity __instance)
        {
            // Calls HitableEntity.SetEntityValues non-virtually first. Skipping the original with
            // return false would otherwise also skip the base fields, and assigning afterwards
            // lets the lines below overwrite any shared field.
            AccessTools.MethodDelegate<Action>(AccessTools.Method(typeof(HitableEntity), "SetEntityValues"), __instance, false, null)();
            FPS pixel60Size = World.FPIXEL60_SIZE;
            // The three wall-stun durations below reuse frameTime with the counts 4, 10 and 20. A
            // change here scales all three together.
            FPS frameTime = FPS.FCGOICMIBEA(FPS.GNIKMEGGCEP, FPS.NKKIFJJEPOL(60.0m));
            __instance.deadDuration = FPS.NKKIFJJEPOL(1.5m);
            __instance.wallStunDuration = FPS.AJOCFFLIIIH(frameTime, FPS.NKKIFJJEPOL(4));
            __instance.pongWallStunDuration = FPS.AJOCFFLIIIH(frameTime, FPS.NKKIFJJEPOL(10));
            __instance.cuffedWallStunDuration = FPS.AJOCFFLIIIH(frameTime, FPS.NKKIFJJEPOL(20));
            //BALL SPEEDS
            __instance.soundBallSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(32.0m), pixel60Size);
            __instance.pongBallSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(34.0m), pixel60Size);
            __instance.wallGrindAcc = FPS.AJOCFFLIIIH(FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(3.8m), pixel60Size), FPS.NKKIFJJEPOL(60));
            __instance.wallGrindSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(32.0m), pixel60Size);
            __instance.ceilingGrindSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(38.0m), pixel60Size);
            __instance.candyBallMaxSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(50.0m), pixel60Size);
            __instance.candyBallMinSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(8.0m), pixel60Size);
            __instance.pitchedBallMinSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(42.0m), pixel60Size);

            
            // These speeds read World.FPIXEL60_SIZE directly rather than the pixel60Size local,
            // and they combine it with the same FPS.AJOCFFLIIIH call.
            __instance.invisiballSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(30), World.FPIXEL60_SIZE);
            __instance.kickflipBallMinSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(35), World.FPIXEL60_SIZE);
            __instance.graffitiBallMinSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(30), World.FPIXEL60_SIZE);
            __instance.snipeBallMinSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(20), World.FPIXEL60_SIZE);
            __instance.shadowBallMinSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(22), World.FPIXEL60_SIZE);
            __instance.cuffBallSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(40), World.FPIXEL60_SIZE);
            __instance.cuffBallMaxSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(400), World.FPIXEL60_SIZE);
            __instance.bubbleBallInSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(5), World.FPIXEL60_SIZE);
            __instance.bubbleBallOutMinSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(32), World.FPIXEL60_SIZE);
            __instance.bubbleBallOutMaxSpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(70), World.FPIXEL60_SIZE);

            
            //GRAVITY
            __instance.gravityForce = FPS.AJOCFFLIIIH(FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(0.5m), pixel60Size), FPS.NKKIFJJEPOL(60));
            __instance.maxGravity = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(15.0m), pixel60Size);

            // A literal of 1000000.0m goes through the same pixel scaling as the other speeds.
            __instance.maxFlySpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(1000000.0m), pixel60Size);
            // Unlike the other speeds, the base value comes from a call instead of a literal.
            __instance.minFlySpeed = FPS.AJOCFFLIIIH(FPS.NKKIFJJEPOL(JOMBNFKIHIC.GIGAKBJGFDI.OEJNIMMDLEA()), pixel60Size);
            __instance.ballType = BallType.NORMAL;

            return false;
        }
    }
    internal class CONSTRUCTORTauntAbilityPatch
    {
        /// <summary>
        /// Targets the TauntAbility constructor that takes an AbilityEntity. A prefix returning
        /// false skips the constructor body, so Init and every state must be created here.
        /// </summary>
        [HarmonyPatch(typeof(global::Abilities.TauntAbility), MethodType.Constructor, new Type[] { typeof(AbilityEntity) })]
        [HarmonyPrefix]
        public static bool Prefix(global::Abilities.TauntAbility __instance, AbilityEntity abilityEntity)
        {
            // Init runs before any AddState call, so the states are added to an ability already
            // set up with the taunt input and PlayerState.TAUNT.
            __instance.Init("taunt", abilityEntity, global::LLHandlers.InputAction.TAUNT, 
                (global::Abilities.AbilityGroundType)AbilityGroundType.GROUND, int.MaxValue, false, PlayerState.TAUNT);
            // The phase durations come from the ability's entity, cast to AbilityEntity.
            // castShadowForBag is turned off on each of the four taunt states.
            AbilityState state = __instance.AddState(new global::Abilities.AbilityState("TAUNT1", "taunt", ((AbilityEntity)__instance.entity).expressTauntPhase1Duration, string.Empty, (global::Abilities.AbilityGroundType)AbilityGroundType.AIR));
            state.castShadowForBag = false;
            // TAUNT2 and TAUNT_IDLE list TAUNT_ACTION_HITBOX, which must exist on the entity under
            // exactly that name.
            state = __instance.AddState(new global::Abilities.AbilityState("TAUNT2", string.Empty, ((AbilityEntity)__instance.entity).expressTauntPhase2Duration, new List<string>
            {
                "TAUNT_ACTION_HITBOX"
            }, (global::Abilities.AbilityGroundType)AbilityGroundType.AIR));
            state.castShadowForBag = false;
            // TAUNT_IDLE has NO_DURATION rather than a timed length. It is added with
            // AddSingleState, unlike TAUNT1 and TAUNT2.
            state = __instance.AddSingleState(new global::Abilities.AbilityState("TAUNT_IDLE", "tauntIdle", FPS.NKKIFJJEPOL(AbilityState.NO_DURATION), new List<string>
            {
                "TAUNT_ACTION_HITBOX"
            }, (global::Abilities.AbilityGroundType)AbilityGroundType.AIR));
            state.castShadowForBag = false;
            // The exit state reuses expressTauntPhase2Duration rather than a value of its own.
            state = __instance.AddSingleState(new global::Abilities.AbilityState("TAUNT_IDLE_OUT", "tauntOut", ((AbilityEntity)__instance.entity).expressTauntPhase2Duration, string.Empty, (global::Abilities.AbilityGroundType)AbilityGroundType.AIR));
            state.castShadowForBag = false;
            // Skips the original constructor body.
            return false;
        }
    }
    internal class CONSTRUCTOREatAbilityPatch
    {
        /// <summary>
        /// Targets the EatAbility constructor that takes an AbilityEntity. Returning false skips
        /// its body, so everything it would set is set here.
        /// </summary>
        [HarmonyPatch(typeof(global::Abilities.EatAbility), MethodType.Constructor, new Type[] { typeof(AbilityEntity) })]
        [HarmonyPrefix]
        public static bool Prefix(global::Abilities.EatAbility __instance, AbilityEntity abilityEntity)
        {
            __instance.Init("eat", abilityEntity, global::LLHandlers.InputAction.SWING, (global::Abilities.AbilityGroundType)AbilityGroundType.BOTH, int.MaxValue, false, PlayerState.TAUNT);
            // SetSettingsForSpecialMove runs before the fields below, so it cannot overwrite
            // activatedByHand or the durations.
            __instance.SetSettingsForSpecialMove("eat");
            __instance.activatedByHand = false;
            // 0.0166667 is about 1/60. Each duration combines it with a count: 6 for spit wind-up,
            // 7 for spit, 13 for spit-out and 10 for eat.
            FPS frameTime = FPS.NKKIFJJEPOL(0.0166667m);
            __instance.spitWindUpDuration = FPS.AJOCFFLIIIH(frameTime, FPS.NKKIFJJEPOL(6));
            __instance.spitDuration = FPS.AJOCFFLIIIH(frameTime, FPS.NKKIFJJEPOL(7));
            __instance.spitOutDuration = FPS.AJOCFFLIIIH(frameTime, FPS.NKKIFJJEPOL(13));
            __instance.eatDuration = FPS.AJOCFFLIIIH(frameTime, FPS.NKKIFJJEPOL(10));

            // These durations must be assigned before the states are built, because the states
            // read them as they are constructed.
            __instance.AddState(new global::Abilities.AbilityState("CROC_BALL_EAT", "eat", __instance.eatDuration, string.Empty,
                (global::Abilities.AbilityGroundType)AbilityGroundType.ONLY_AIR)).blinkColorOutline = true;
            __instance.AddState(new global::Abilities.AbilityState(PlayerState.TAUNT, "CROC_BALL_MOVE", AbilityState.NO_ABILITYSTATE, string.Empty,
                FPS.NKKIFJJEPOL(AbilityState.NO_DURATION), (List<string>)null, AbilityGroundType.BOTH)).blinkColorOutline = true;
            // The third argument names another state or NO_ABILITYSTATE. It links wind-up to
            // CROC_BALL_SPIT, and both spit states to CROC_BALL_SPIT_FOLLOW_THROUGH.
            __instance.AddSingleState(new global::Abilities.AbilityState(PlayerState.TAUNT, "CROC_BALL_SPIT_WIND_UP", "CROC_BALL_SPIT",
                "spitWindUp", __instance.spitWindUpDuration, (List<string>)null, (global::Abilities.AbilityGroundType)AbilityGroundType.ONLY_AIR)).blinkColorOutline = true;
            __instance.AddSingleState(new global::Abilities.AbilityState(PlayerState.TAUNT, "CROC_BALL_EAT_CORPSE", AbilityState.NO_ABILITYSTATE, "eat",
                __instance.eatDuration, (List<string>)null, (global::Abilities.AbilityGroundType)AbilityGroundType.ONLY_AIR));
            // CROC_BALL_SPIT and CROC_BALL_SPIT_DEFLECT share spitDuration, the follow-through
            // name, noAim and blinkColorOutline.
            AbilityState state = __instance.AddSingleState(new global::Abilities.AbilityState(PlayerState.TAUNT, "CROC_BALL_SPIT", "CROC_BALL_SPIT_FOLLOW_THROUGH", string.Empty, __instance.spitDuration, (List<string>)null,
                (global::Abilities.AbilityGroundType)AbilityGroundType.ONLY_AIR));
            state.blinkColorOutline = true;
            state.noAim = true;
            state = __instance.AddSingleState(new global::Abilities.AbilityState(PlayerState.TAUNT, "CROC_BALL_SPIT_DEFLECT", "CROC_BALL_SPIT_FOLLOW_THROUGH", string.Empty, __instance.spitDuration, (List<string>)null,
                (global::Abilities.AbilityGroundType)AbilityGroundType.ONLY_AIR));
            state.blinkColorOutline = true;
            state.noAim = true;
            state = __instance.AddSingleState(new global::Abilities.AbilityState(PlayerState.TAUNT, "CROC_BALL_SPIT_FOLLOW_THROUGH", AbilityState.NO_ABILITYSTATE, string.Empty, __instance.spitOutDuration, (List<string>)null,
                (global::Abilities.AbilityGroundType)AbilityGroundType.ONLY_AIR));
            // The follow-through keeps noAim but does not set blinkColorOutline.
            state.noAim = true;

            // This is the one IVE value in the constructor, scaled by World.FPIXEL_SIZE in the
            // same way as the skate player's boxes.
            __instance.ballSpitOffset = IVE.AJOCFFLIIIH(new IVE(45, 15), World.FPIXEL_SIZE);

            // Skips the original constructor body.
            return false;
        }
    }
}
