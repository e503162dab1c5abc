using Abilities;
using GameplayEntities;
using HarmonyLib;
using LLHandlers;

namespace priberel
{
    /// <summary>
    /// This class is not registered in Awake, so this patch does not run.
    /// </summary>
    class GETUPSetAbilityStatePatch
    {
        [HarmonyPatch(typeof(GetUpGrabAbility))]
        [HarmonyPatch("SetAbilityState")]
        [HarmonyPrefix]
        public static bool SetAbilityState_Prefix(GetUpGrabAbility __instance, ref bool __return, string state)
        {
            if (state == "GET_UP_GRAB_PRE")
            {
                // The ball cannot hit the player during get-up grab startup.
                __return = ((HitableData)((Ability)__instance).data).canBeHitByBall = false;
            }

            if (state == "GET_UP_GRAB_DURING")
            {
                __return = ((AbilityData)((Ability)__instance).data).inGetUpBlaze = true;

                __return = ((HitableData)((Ability)__instance).data).canBeHitByBall = false;

                // The blaze effect and sound are each created twice in a row.
                EffectHandler.instance.CreateGetUpBlazeEffect(((Entity)((Ability)__instance).entity).GetPosition(), ((HitableEntity)((Ability)__instance).entity).GetTeam());
                ((MovableEntity)((Ability)__instance).entity).PlaySfx(Sfx.GET_UP_GRAB_BLAZE);
                EffectHandler.instance.CreateGetUpBlazeEffect(((Entity)((Ability)__instance).entity).GetPosition(), ((HitableEntity)((Ability)__instance).entity).GetTeam());
                ((MovableEntity)((Ability)__instance).entity).PlaySfx(Sfx.GET_UP_GRAB_BLAZE);
            }
            else
            {
                // Every other state restores ball hits and ends the blaze.
                __return = ((AbilityData)((Ability)__instance).data).inGetUpBlaze = false;

                __return = ((HitableData)((Ability)__instance).data).canBeHitByBall = true;
            }

            ((Ability)__instance).SetAbilityState(state);
            return false;
        }
    }
}
