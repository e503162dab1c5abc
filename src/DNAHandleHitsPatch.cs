/*
 * Replaces the shadow ability's hit handling. The prefix builds two target positions from the
 * ability's specialVector2: pos with the 0.8 factor and buntPos with the 0.1 factor. It then walks
 * the tracked hit entity IDs and repositions and hits each entity, treating bunts, balls and items
 * differently. Whether the shadow is bunting is read from the current animation name of the
 * "shadowVisual" visual. After the loop it zeroes specialFAmount and sets specialAmount to 4.
 * Returning false keeps the original HandleHits from running.
 */
using Abilities;
using GameplayEntities;
using HarmonyLib;

namespace priberel
{
    class DNAHandleHitsPatch
    {
        [HarmonyPatch(typeof(ShadowAbility))]
        [HarmonyPatch("HandleHits")]
        [HarmonyPrefix]
        public static bool HandleHits_Prefix(ShadowAbility __instance)
        {
            // Any current animation whose name contains "Bunt" counts, matched as a case-sensitive
            // substring.
            bool buntVisible = ((AnimatableEntity)((Ability)__instance).entity).GetAnimDataOfVisual("shadowVisual").currentAnim.Contains("Bunt");
            IBGCBLLKIHA pos = IBGCBLLKIHA.GAFCIOAEGKD(((AbilityData)((Ability)__instance).data).specialVector2, IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.GNBPBDKODEA(), HHBCPNCDNDH.NKKIFJJEPOL(0.8m)));
            IBGCBLLKIHA buntPos = IBGCBLLKIHA.GAFCIOAEGKD(((AbilityData)((Ability)__instance).data).specialVector2, IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.GNBPBDKODEA(), HHBCPNCDNDH.NKKIFJJEPOL(0.1m)));
            // Heading and bunt state together pick the sideways term added to pos. Facing RIGHT
            // uses AFOJCAGFFAN when bunting and NNMGIPECJPP otherwise, and LEFT swaps them, so a
            // bunt mirrors the direction of a normal hit.
            if (((AbilityData)((Ability)__instance).data).specialHeading == Side.RIGHT)
            {
                // Effects right
                pos = IBGCBLLKIHA.GAFCIOAEGKD(pos, buntVisible ? IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AFOJCAGFFAN(), HHBCPNCDNDH.NKKIFJJEPOL(0.65m)) : IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.NNMGIPECJPP(), HHBCPNCDNDH.NKKIFJJEPOL(0.65m)));
            }
            else
            {
                // Effects left
                pos = IBGCBLLKIHA.GAFCIOAEGKD(pos, buntVisible ? IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.NNMGIPECJPP(), HHBCPNCDNDH.NKKIFJJEPOL(0.65m)) : IBGCBLLKIHA.AJOCFFLIIIH(IBGCBLLKIHA.AFOJCAGFFAN(), HHBCPNCDNDH.NKKIFJJEPOL(0.65m)));
            }
            for (int i = 0; i < ((AttackingData)((Ability)__instance).data).trackedHitEntityID.Count; i++)
            {
                // Empty slots hold World.NO_ENTITY_ID and are skipped, and a null lookup is
                // skipped by the check below.
                if (!(((AttackingData)((Ability)__instance).data).trackedHitEntityID[i] == World.NO_ENTITY_ID))
                {
                    HitableEntity hitableEntity = (HitableEntity)World.instance.GetEntity(((AttackingData)((Ability)__instance).data).trackedHitEntityID[i]);
                    if (hitableEntity != null)
                    {
                        ((CollidableEntity)hitableEntity).ClampWithinStage();
                        if (buntVisible)
                        {
                            ((Entity)hitableEntity).SetPosition(buntPos);
                            ((AbilityEntity)((Ability)__instance).entity).Hit(hitableEntity, true, HHBCPNCDNDH.NKKIFJJEPOL(0.075m), HitstunState.SHADOW_BUNTED_HIT, true, false);
                        }
                        else
                        {
                            // Balls are moved to pos and flagged fromSpecial both before and after
                            // Hit, so the ball ends up at pos whatever Hit does to its position.
                            if (((Entity)hitableEntity).IsBall())
                            {
                                ((Entity)hitableEntity).SetPosition(pos);
                                ((BallEntity)hitableEntity).ballData.fromSpecial = true;
                            }
                            ((AbilityEntity)((Ability)__instance).entity).Hit(hitableEntity, true, __instance.shadowHitstunDuration, HitstunState.SHADOW_HIT, true, false);
                            if (((Entity)hitableEntity).IsBall())
                            {
                                ((Entity)hitableEntity).SetPosition(pos);
                                ((BallEntity)hitableEntity).ballData.fromSpecial = true;
                            }
                        }
                        // Items are moved to pos and play the knockback animation whether or not
                        // the shadow was bunting, after any hit above.
                        if (((Entity)hitableEntity).entityType == EntityType.ITEM)
                        {
                            ((Entity)hitableEntity).SetPosition(pos);
                            ((AnimatableEntity)hitableEntity).PlayAnim("knockback", "main");
                        }
                    }
                }
            }
            ((AbilityData)((Ability)__instance).data).specialFAmount = HHBCPNCDNDH.NKKIFJJEPOL(0);
            ((AbilityData)((Ability)__instance).data).specialAmount = 4;
            return false;
        }
    }
}
