/*
 * Replaces the get-up grab ability's state change. The prefix first sets ball immunity and the
 * blaze flag for the new state, then calls the base Ability.SetAbilityState. GET_UP_GRAB_PRE makes
 * the owner unhittable by the ball. GET_UP_GRAB_DURING also starts the blaze, with its effect and
 * sound. Any other state clears both.
 */
using System;
using Abilities;
using GameplayEntities;
using HarmonyLib;
using LLHandlers;

namespace priberel
{
    class GETUPSetAbilityStatePatch
    {
        [HarmonyPatch(typeof(GetUpGrabAbility))]
        [HarmonyPatch("SetAbilityState")]
        [HarmonyPrefix]
        public static bool SetAbilityState_Prefix(GetUpGrabAbility __instance, string state)
        {
            if (state == "GET_UP_GRAB_PRE")
            {
                ((HitableData)((Ability)__instance).data).canBeHitByBall = false;
            }
            else if (state == "GET_UP_GRAB_DURING")
            {
                ((AbilityData)((Ability)__instance).data).inGetUpBlaze = true;

                ((HitableData)((Ability)__instance).data).canBeHitByBall = false;

                EffectHandler.instance.CreateGetUpBlazeEffect(((Entity)((Ability)__instance).entity).GetPosition(), ((HitableEntity)((Ability)__instance).entity).GetTeam());
                ((MovableEntity)((Ability)__instance).entity).PlaySfx(Sfx.GET_UP_GRAB_BLAZE);
            }
            else
            {
                ((AbilityData)((Ability)__instance).data).inGetUpBlaze = false;

                ((HitableData)((Ability)__instance).data).canBeHitByBall = true;
            }

            // Passing false for the virtual call binds the base Ability method directly, so the
            // call doesn't dispatch back into the patched override and re-enter this prefix.
            AccessTools.MethodDelegate<Action<string>>(AccessTools.Method(typeof(Ability), "SetAbilityState"), __instance, false, null)(state);
            return false;
        }
    }
}
