/*
 * Replaces the handling of a hitbox touching a hitable entity. A ball may first be
 * shield-deflected, then is drawn toward the hitbox, kept on the hitter's volleyball side, counted
 * for combos and possibly ruled dead for a volleyball over-touch. For any entity the hit, rally
 * and team are recorded. After that, either the ball is handed over under multiball or the
 * attacker's ability state is switched and Hit is called. Returning false means the original
 * HandleHitboxHit never runs.
 */
using GameplayEntities;
using HarmonyLib;
using LLHandlers;
using UnityEngine;

namespace priberel
{
    class HandleHitboxHitPatch
    {
        [HarmonyPatch(typeof(HittingEntity))]
        [HarmonyPatch("HandleHitboxHit")]
        [HarmonyPrefix]
        public static bool HandleHitboxHit_Prefix(HittingEntity __instance, string boxName, HitableEntity hitEntity)
        {
            PlayerHitbox hitbox = ((AttackingEntity)__instance).hitboxes[boxName];
            bool isBall = hitEntity.IsBall();
            EntityType entityType = hitEntity.entityType;
            // ballEntity stays null for non-balls, and every use of it below sits behind isBall.
            BallEntity ballEntity = isBall ? hitEntity as BallEntity : null;
            // The deflect needs a ball, an active SHIELD powerup or a PRE_ROCKET ball, a last
            // hitter other than this entity, and a character other than RANDOM. A PRE_ROCKET ball
            // gets the rocket deflecting hitstun.
            if (isBall && (((HitableEntity)__instance).MatchPowerupIs(Powerup.SHIELD, PowerupPhase.DURING) || ballEntity.ballData.ballState == BallState.PRE_ROCKET) && hitEntity.GetLastPlayerHitter() != __instance && ((MovableEntity)__instance).character != Character.RANDOM)
            {
                ((HitableEntity)ballEntity).StartHitstun(__instance.parryHitstunDuration, (ballEntity.ballData.ballState != BallState.PRE_ROCKET) ? HitstunState.SHIELDED_DEFLECTING : HitstunState.SHIELDED_ROCKET_DEFLECTING);
                ballEntity.DeflectClashPlayer((PlayerEntity)__instance, boxName);
            }
            // Under an active GHOST powerup the ball keeps its position. Otherwise it is pulled
            // toward the hitbox, its prePosition becomes the hitter's position, and it is clamped
            // to the stage.
            if (!((HitableEntity)__instance).MatchPowerupIs(Powerup.GHOST, PowerupPhase.DURING) && isBall)
            {
                IBGCBLLKIHA end = ((Entity)hitEntity).GetPosition();
                IBGCBLLKIHA max = IBGCBLLKIHA.FCKBPDNEAOG(((Box)hitbox).bounds.GKKKKGIFFDH(), IBGCBLLKIHA.FCGOICMIBEA(((Box)hitbox).bounds.BFODNCPCHHN(), HHBCPNCDNDH.NKKIFJJEPOL(20)));
                IBGCBLLKIHA min = IBGCBLLKIHA.GAFCIOAEGKD(((Box)hitbox).bounds.DLIFPGENCIG(), IBGCBLLKIHA.FCGOICMIBEA(((Box)hitbox).bounds.BFODNCPCHHN(), HHBCPNCDNDH.NKKIFJJEPOL(20)));

                // Each axis is adjusted only when that axis's velocity passes the EAOICALCHJI test
                // against DBOMOJGKIFI. It then goes through ANJPNFDPHFP with max and BBGBJJELCFJ
                // with min.
                if (HHBCPNCDNDH.EAOICALCHJI(hitEntity.entityData.velocity.GCPKPHMKLBN, HHBCPNCDNDH.DBOMOJGKIFI))
                {
                    end.GCPKPHMKLBN = HHBCPNCDNDH.ANJPNFDPHFP(end.GCPKPHMKLBN, max.GCPKPHMKLBN);
                    end.GCPKPHMKLBN = HHBCPNCDNDH.BBGBJJELCFJ(end.GCPKPHMKLBN, min.GCPKPHMKLBN);
                }
                if (HHBCPNCDNDH.EAOICALCHJI(hitEntity.entityData.velocity.CGJJEHPPOAN, HHBCPNCDNDH.DBOMOJGKIFI))
                {
                    end.CGJJEHPPOAN = HHBCPNCDNDH.ANJPNFDPHFP(end.CGJJEHPPOAN, max.CGJJEHPPOAN);
                    end.CGJJEHPPOAN = HHBCPNCDNDH.BBGBJJELCFJ(end.CGJJEHPPOAN, min.CGJJEHPPOAN);
                }
                hitEntity.SetPosition(end);
                hitEntity.entityData.prePosition = ((Entity)__instance).GetPosition();
                ((CollidableEntity)hitEntity).ClampWithinStage();
            }
            ((CollidableEntity)hitEntity).ClampWithinVolleyballSide(((HitableData)((AttackingEntity)__instance).attackingData).team);
            if (isBall)
            {
                ((AttackingEntity)__instance).SetCombos(ballEntity, hitbox.bunts);
            }
            // In volleyball mode, more than three combo touches by this player ends the rally.
            // NDIODLNFCHC receives the other team (BLUE for any team but BLUE, RED for BLUE) with
            // this player's index, and the ball is set DEAD.
            if (isBall && JOMBNFKIHIC.GIGAKBJGFDI.PNJOKAICMNN == GameMode.VOLLEYBALL && ballEntity.ballData.volleyballCombos[((AbilityEntity)__instance).playerIndex] > 3)
            {
                NCMFHODLNAJ.GIGAKBJGFDI.NDIODLNFCHC((((HitableData)((AttackingEntity)__instance).attackingData).team != BGHNEHPFHGC.BLUE) ? BGHNEHPFHGC.BLUE : BGHNEHPFHGC.RED, ((AbilityEntity)__instance).playerIndex);
                ((MovableEntity)__instance).PlaySfx(Sfx.VOLLEYBALL_COMBO_BAD);
                GameCamera.instance.StartShake(HHBCPNCDNDH.NKKIFJJEPOL(0.67m), HHBCPNCDNDH.NKKIFJJEPOL(0.4m));
                ((Entity)__instance).effectHandler.CreateHitBallBehindEffect(((Entity)ballEntity).GetPosition());
                ballEntity.CreateDeadBallEffect();
                ((BouncableEntity)ballEntity).SetBallState(BallState.DEAD, HitstunState.PRE_THU_MATCH_OVER);
            }
            ((AttackingEntity)__instance).AddTrackedHitEntityID(((Entity)hitEntity).entityID);
            __instance.RallyEvent(hitEntity);
            hitEntity.HitByTeam(((HitableData)((AttackingEntity)__instance).attackingData).team);
            // The previous hitter index is read before being overwritten because the multiball
            // branch needs it.
            int previousHitterIndex = hitEntity.hitableData.lastHitterIndex;
            hitEntity.hitableData.lastHitterIndex = ((AbilityEntity)__instance).playerIndex;
            // With multiball active, GiveBall is called with CIRCLING_GROUND, the previous
            // hitter's powerup becomes RANDOMIZED and this attacker's becomes MULTIBALL. No
            // ability state change or Hit happens in that case.
            if (isBall && ((HitableEntity)__instance).MatchPowerupIs(Powerup.MULTIBALL, PowerupPhase.DURING))
            {
                ((AttackingData)((AbilityEntity)__instance).abilityData).hitSomething = true;
                __instance.GiveBall(BallState.CIRCLING_GROUND, ballEntity, false);
                ((MovableData)((Entity)__instance).playerHandler.GetPlayerEntity(previousHitterIndex).playerData).powerup = Powerup.RANDOMIZED;
                ((MovableData)((AbilityEntity)__instance).abilityData).powerup = Powerup.MULTIBALL;
            }
            else
            {
                // preHitstunVelocity keeps the velocity from before the ability's first hit, and
                // is left alone while hitSomething is true.
                if (!((AttackingEntity)__instance).attackingData.hitSomething)
                {
                    ((HitableData)((AttackingEntity)__instance).attackingData).preHitstunVelocity = ((EntityData)((AttackingEntity)__instance).attackingData).velocity;
                }
                if (hitbox.canCharge && ((AbilityEntity)__instance).ChargedEnoughToBeFullCharge())
                {
                    ((MovableEntity)__instance).SetAbilityState(hitbox.fullChargeHitAbilityState);
                }
                else
                {
                    ((AbilityEntity)__instance).abilityStates.ContainsKey(hitbox.abilityHitState);
                    ((MovableEntity)__instance).SetAbilityState(hitbox.abilityHitState);
                }
                // Bunts use a fixed 0.075 hitstun with BUNTED_HIT. Other hits pass DBOMOJGKIFI and
                // the hitbox's own stun state, with the second argument true only for BALL-type
                // entities.
                if (hitbox.bunts)
                {
                    ((AbilityEntity)__instance).Hit(hitEntity, true, HHBCPNCDNDH.NKKIFJJEPOL(0.075m), HitstunState.BUNTED_HIT, false, true);
                }
                else
                {
                    ((AbilityEntity)__instance).Hit(hitEntity, entityType == EntityType.BALL, HHBCPNCDNDH.DBOMOJGKIFI, hitbox.stunState, false, true);
                }
            }
            ((AnimatableEntity)__instance).UpdateAnimatableEntity();
            ((Entity)__instance).UpdateUnityTransform();
            // When the player's GDFJKGJCICD check holds, the AI for this player index, if one
            // exists, is passed the ball.
            if (isBall && ((AbilityEntity)__instance).player.GDFJKGJCICD())
            {
                DCKIMOBPGBF ai = AIHandler.instance.GetAI(((AbilityEntity)__instance).playerIndex);
                if ((object)ai != null)
                {
                    ((LEFLNFCKGJC)ai).DDHBGKCDHFP(ballEntity);
                }
            }
            return false;
        }
    }
}
