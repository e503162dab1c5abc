/*
 * Replaces the DownAirSwingAbility constructor with a Harmony prefix that builds the ability
 * itself. It sets up the swing input binding and the swish offset. It then adds four timed states
 * in sequence, plus two single states for the hit and the landing. Returning false makes Harmony
 * skip the original constructor body, so the states configured here are the ones the ability gets.
 */
using System;
using System.Collections.Generic;
using HarmonyLib;
using Abilities;
using GameplayEntities;
using LLHandlers;


namespace priberel
{
    internal class CONSTRUCTORDownAirSwingAbilityPatch
    {
        /// <summary>
        /// Targets the constructor overload that takes one AbilityEntity; the abilityEntity
        /// parameter name matches the original's so Harmony can pass it in.
        /// </summary>
        [HarmonyPatch(typeof(DownAirSwingAbility), MethodType.Constructor, new Type[1] {typeof(AbilityEntity)})]
        [HarmonyPrefix]
        public static bool Prefix(DownAirSwingAbility __instance, AbilityEntity abilityEntity)
        {
            __instance.Init("downAirSwing", abilityEntity, InputAction.SWING, AbilityGroundType.AIR, InputAction.DOWN, false, PlayerState.GROUNDED);
            __instance.isSwingingTypeAbility = true;
            // The debug switch lets the attack trigger on the ground and without a directional
            // input, overriding the values Init just set.
            if (DebugSettings.instance.testAirAttacksOnGround)
            {
                __instance.activateOnGroundType = AbilityGroundType.ON_GROUND;
                __instance.directionalInput = InputAction.NONE;
            }

            // The offset is given in pixels (90 down) and scaled by World.FPIXEL_SIZE into the
            // world's fixed-point units.
            __instance.swishOffset = new IntPoint(0, -90) * World.FPIXEL_SIZE;
            Character characterForSkin = __instance.entity.character;
            int element1FrameAmount = characterForSkin != Character.RANNO ? 4 : 4;
            int element2FrameAmount = characterForSkin != Character.RANNO ? 11 : 11;
            int follow3FrameAmount = characterForSkin != Character.RANNO ? 3 : 3;
            int followOut4FrameAmount = characterForSkin != Character.RANNO ? 9 : 9;

            // Each frame count is converted by framesDuration60fps; the first three states name
            // DOWN_AIR_HITBOX and the fourth names no hitbox.
            AbilityState abilityState1 = __instance.AddState(new AbilityState("DOWN_AIR_WIND_UP", "downSwing", __instance.framesDuration60fps(element1FrameAmount), "DOWN_AIR_HITBOX", AbilityGroundType.AIR));
            abilityState1.canBufferSpecial = true;
            abilityState1.canHitItems = false;
            AbilityState abilityState2 = __instance.AddState(new AbilityState("DOWN_AIR_WOOSH", string.Empty, __instance.framesDuration60fps(element2FrameAmount), "DOWN_AIR_HITBOX", AbilityGroundType.AIR));
            abilityState2.canBufferSpecial = true;
            abilityState2.castShadowForBag = false;
            AbilityState abilityState3 = __instance.AddState(new AbilityState("DOWN_AIR_FOLLOW_THROUGH", "downSwingOut", __instance.framesDuration60fps(follow3FrameAmount), "DOWN_AIR_HITBOX", AbilityGroundType.AIR));
            abilityState3.canBufferSpecial = true;
            // The follow-through turns its hitboxes off once they have hit something.
            abilityState3.hitboxesOffAfterHitSomething = true;
            abilityState3.castShadowForBag = false;
            AbilityState abilityState4 = __instance.AddState(new AbilityState("DOWN_AIR_OUT", string.Empty, __instance.framesDuration60fps(followOut4FrameAmount), string.Empty, AbilityGroundType.AIR));
            abilityState4.castShadowForBag = false;
            AbilityState abilityState5 = __instance.AddSingleState(new AbilityState(PlayerState.ATTACKING, "DOWN_AIR_HIT", "DOWN_AIR_FOLLOW_THROUGH", "downSwingHit", new List<string>()
            {
                "DOWN_AIR_HITBOX"
            }, AbilityGroundType.AIR));
            abilityState5.castShadowForBag = false;
            // The landing state lasts 12 frames via the entity's framesDuration60fps and, unlike
            // the other states, can move on every ground type.
            AbilityState abilityState6 = __instance.AddSingleState(new AbilityState(PlayerState.GROUNDED, "DOWN_AIR_LAND", AbilityState.NO_ABILITYSTATE, "abilityLand", __instance.entity.framesDuration60fps(12), null, AbilityGroundType.AIR));
            abilityState6.moveableOn = AbilityGroundType.ALL;
            // False tells Harmony not to run the original constructor body.
            return false;
        }
    }
}
