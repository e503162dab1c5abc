/*
 * Each test makes single calls into the game's hit, shadow, activation, get-up, sweep and
 * sound-blast code, then checks the resulting positions, states, scores and powerups. Every test
 * starts from Game.NewWorld, which starts the plug-in once and builds a fresh World, so match
 * settings, score and entity IDs all begin anew. Entities go in through AddEntity, so their
 * values, boxes and abilities exist before a test changes them. Positions and speeds are written
 * in pixels and pixels per frame through Game's helpers, so the expected values below read as
 * pixel numbers. Patch classes that Awake does not list are applied only inside Game.WithPatch.
 */
using System;
using System.Linq;
using Abilities;
using GameplayEntities;
using LLHandlers;
using Xunit;
using FPS = HHBCPNCDNDH;
using IVE = IBGCBLLKIHA;

namespace priberel.Tests
{
    /// <summary>
    /// Frames of play run by the game's stand-in, through the plug-in's patches.
    /// </summary>
    public class PlayTests
    {
        [Fact]
        public void HitboxHit_PullsTheMovingAxisIntoTheBoxWithinTheStageAndHits()
        {
            World world = Game.NewWorld();
            BossPlayer boss = world.AddEntity(new BossPlayer());
            BallEntity ball = world.AddEntity(new BallEntity());
            // Pixels scales by 0.01, so the ball starts at (3, 0.5) world units. The stage's floor
            // is at 0 and its sides are at -5 and 5.
            boss.SetPosition(Game.Pixels(20, 0));
            ball.SetPosition(Game.Pixels(300, 50));
            // Only the y axis moves: -10 pixels per frame times FPIXEL60_SIZE, 0.6, is (0, -6)
            // units per second, so y is the axis the hit pulls.
            ball.entityData.velocity = Game.PixelsPerFrame(0, -10);
            ball.StartHitstun(FPS.GNIKMEGGCEP, HitstunState.SHADOW_HIT);

            // The down-air box reaches below the floor, so the pulled ball lands on it.
            boss.HandleHitboxHit("DOWN_AIR_HITBOX", ball);

            // x keeps its 300 because it does not move, and y ends at 0 rather than below it, so
            // the stage bounds the pull.
            Assert.Equal(Game.Pixels(300, 0), ball.GetPosition());
            // prePosition is expected to be the hitter's position, (20, 0), not the ball's earlier
            // place.
            Assert.Equal(boss.GetPosition(), ball.entityData.prePosition);
            Assert.Equal(boss.playerIndex, ball.hitableData.lastHitterIndex);
            Assert.Equal("DOWN_AIR_HIT", boss.playerData.abilityState);
            Assert.Equal(boss.hitboxes["DOWN_AIR_HITBOX"].stunState, ball.hitableData.hitstunState);

            // A second hit with another box replaces the stun state the down-air hit set.
            boss.HandleHitboxHit("SOUNDBLAST_HITBOX", ball);

            Assert.Equal(HitstunState.HITSTUN, ball.hitableData.hitstunState);
        }

        [Fact]
        public void HitboxHit_EntersTheFullChargeOrBuntState()
        {
            World world = Game.NewWorld();
            KidPlayer kid = world.AddEntity(new KidPlayer());
            BallEntity ball = world.AddEntity(new BallEntity());

            // Without any charge, the neutral hitbox enters the plain swing-hit state.
            kid.HandleHitboxHit("NEUTRAL_HITBOX", ball);
            Assert.Equal("SWING_HIT", kid.playerData.abilityState);

            // A charge exactly at its maximum already counts as full.
            kid.abilityData.chargeDuration = kid.chargeMaxDuration;
            kid.HandleHitboxHit("NEUTRAL_HITBOX", ball);
            Assert.Equal("SWING_FULLCHARGE_HIT", kid.playerData.abilityState);

            kid.HandleHitboxHit("BUNT_HITBOX", ball);
            Assert.Equal("BUNT_HIT", kid.playerData.abilityState);
            Assert.Equal(HitstunState.BUNTED_HIT, ball.hitableData.hitstunState);
            // 0.075 is the bunt hitstun, and it is matched to the last digit because the numbers
            // are decimals.
            Assert.Equal(FPS.NKKIFJJEPOL(0.075m), ball.hitableData.hitstunDuration);
        }

        [Fact]
        public void HitboxHit_ShieldOrPreRocketDeflectsUnlessTheHitterHitLast()
        {
            // Builds a fresh world for each case and counts a deflection only when the ball's -10
            // pixels per frame on x has turned into exactly +10.
            static bool Deflects(Action<KidPlayer, BallEntity> setUp)
            {
                World world = Game.NewWorld();
                KidPlayer kid = world.AddEntity(new KidPlayer());
                BallEntity ball = world.AddEntity(new BallEntity());
                ball.entityData.velocity = Game.PixelsPerFrame(-10, 0);
                setUp(kid, ball);
                kid.HandleHitboxHit("NEUTRAL_HITBOX", ball);
                return ball.entityData.velocity.Equals(Game.PixelsPerFrame(10, 0));
            }

            // A plain hit gives no such reversal. A shield in its DURING phase does, and so does a
            // pre-rocket ball, unless the hitter is already the ball's last hitter.
            Assert.False(Deflects((kid, ball) => { }));
            Assert.True(Deflects((kid, ball) => { kid.abilityData.powerup = Powerup.SHIELD; kid.abilityData.powerupPhase = PowerupPhase.DURING; }));
            Assert.True(Deflects((kid, ball) => ball.ballData.ballState = BallState.PRE_ROCKET));
            Assert.False(Deflects((kid, ball) => { ball.ballData.ballState = BallState.PRE_ROCKET; ball.hitableData.lastHitterIndex = kid.playerIndex; }));
        }

        [Fact]
        public void HitboxHit_FourthVolleyballTouchGivesThePointAway()
        {
            foreach (GameMode mode in new[] { GameMode.NONE, GameMode.VOLLEYBALL })
            {
                World world = Game.NewWorld();
                // Set after NewWorld, because the World constructor replaces both the settings and
                // the score.
                JOMBNFKIHIC.GIGAKBJGFDI.PNJOKAICMNN = mode;
                KidPlayer kid = world.AddEntity(new KidPlayer());
                BallEntity ball = world.AddEntity(new BallEntity());
                // Three touches leave the ball alive in either mode.
                for (int touch = 0; touch < 3; touch++)
                {
                    kid.HandleHitboxHit("NEUTRAL_HITBOX", ball);
                }
                Assert.Equal(BallState.NONE, ball.ballData.ballState);

                kid.HandleHitboxHit("NEUTRAL_HITBOX", ball);

                bool volleyball = mode == GameMode.VOLLEYBALL;
                Assert.Equal(volleyball ? BallState.DEAD : BallState.NONE, ball.ballData.ballState);
                // points is indexed by team, RED then BLUE. In volleyball the fourth touch gives
                // BLUE one point; in the other mode both stay at 0.
                Assert.Equal(new[] { 0, volleyball ? 1 : 0 }, NCMFHODLNAJ.GIGAKBJGFDI.points);
            }
        }

        [Fact]
        public void HitboxHit_MultiballTakesTheBallAndRandomizesThePreviousHitter()
        {
            World world = Game.NewWorld();
            KidPlayer previous = world.AddEntity(new KidPlayer()), hitter = world.AddEntity(new KidPlayer());
            BallEntity ball = world.AddEntity(new BallEntity());
            // previous hits first so that it becomes the ball's last hitter before the multiball
            // hit.
            previous.HandleHitboxHit("NEUTRAL_HITBOX", ball);
            hitter.abilityData.powerup = Powerup.MULTIBALL;
            hitter.abilityData.powerupPhase = PowerupPhase.DURING;

            hitter.HandleHitboxHit("NEUTRAL_HITBOX", ball);

            // The ball is taken into CIRCLING_GROUND and no hit state is entered, so abilityState
            // stays null while hitSomething is still set.
            Assert.Equal(BallState.CIRCLING_GROUND, ball.ballData.ballState);
            Assert.Equal(Powerup.RANDOMIZED, previous.abilityData.powerup);
            Assert.Equal(Powerup.MULTIBALL, hitter.abilityData.powerup);
            Assert.True(hitter.abilityData.hitSomething);
            Assert.Null(hitter.playerData.abilityState);
            Assert.Equal(hitter.playerIndex, ball.hitableData.lastHitterIndex);
        }

        [Fact]
        public void HitboxHit_TellsTheHittersAIOfTheBall()
        {
            World world = Game.NewWorld();
            KidPlayer kid = world.AddEntity(new KidPlayer());
            BallEntity ball = world.AddEntity(new BallEntity());
            // Giving the slot an AI makes GDFJKGJCICD true, and the hit is expected to hand the
            // ball to DDHBGKCDHFP, which stores it.
            kid.player.ai = new DCKIMOBPGBF();

            kid.HandleHitboxHit("NEUTRAL_HITBOX", ball);

            Assert.Same(ball, kid.player.ai.ball);
        }

        /// <summary>
        /// Sets up a bag player whose shadow sits at (100, 100) pixels facing right. Single throws
        /// unless the bag has exactly one ShadowAbility. Shadow hits are expected to copy the 0.5
        /// hitstun duration.
        /// </summary>
        static (BagPlayer bag, ShadowAbility shadow) ShadowPlayer(World world)
        {
            BagPlayer bag = world.AddEntity(new BagPlayer());
            bag.abilityData.specialVector2 = Game.Pixels(100, 100);
            bag.abilityData.specialHeading = Side.RIGHT;
            ShadowAbility shadow = bag.abilities.OfType<ShadowAbility>().Single();
            shadow.shadowHitstunDuration = FPS.NKKIFJJEPOL(0.5m);
            return (bag, shadow);
        }

        [Fact]
        public void ShadowHits_PlaceTheBallAheadAndKnockItemsBack()
        {
            World world = Game.NewWorld();
            (BagPlayer bag, ShadowAbility shadow) = ShadowPlayer(world);
            BallEntity ball = world.AddEntity(new BallEntity());
            CorpseEntity corpse = world.AddEntity(new CorpseEntity());
            bag.AddTrackedHitEntityID(ball.entityID);
            bag.AddTrackedHitEntityID(corpse.entityID);

            shadow.HandleHits();

            // Facing right, the ball is placed at the shadow point plus (65, 80) pixels. The
            // corpse, an item that is not a ball, lands on the same point.
            Assert.Equal(Game.Pixels(165, 180), ball.GetPosition());
            Assert.Equal(HitstunState.SHADOW_HIT, ball.hitableData.hitstunState);
            Assert.Equal(shadow.shadowHitstunDuration, ball.hitableData.hitstunDuration);
            Assert.True(ball.ballData.fromSpecial);
            Assert.Equal(Game.Pixels(165, 180), corpse.GetPosition());
            Assert.Equal(HitstunState.SHADOW_HIT, corpse.hitableData.hitstunState);
            Assert.Equal("knockback", corpse.GetVisual("main").currentAnim);
            // After the hits, specialFAmount is back at zero and specialAmount reads 4.
            Assert.Equal(FPS.DBOMOJGKIFI, bag.abilityData.specialFAmount);
            Assert.Equal(4, bag.abilityData.specialAmount);

            bag.abilityData.specialHeading = Side.LEFT;
            shadow.HandleHits();

            // Facing left mirrors the x offset: 100 - 65 is 35, with y unchanged at 180.
            Assert.Equal(Game.Pixels(35, 180), ball.GetPosition());
        }

        [Fact]
        public void ShadowHits_BuntVisiblePlacesAtTheBuntPoint()
        {
            World world = Game.NewWorld();
            (BagPlayer bag, ShadowAbility shadow) = ShadowPlayer(world);
            BallEntity ball = world.AddEntity(new BallEntity());
            bag.AddTrackedHitEntityID(ball.entityID);
            // The bunt animation on the shadow visual selects the bunt point, 10 pixels above the
            // shadow, along with the bunt state and its 0.075 hitstun.
            bag.GetAnimDataOfVisual("shadowVisual").currentAnim = "shadowBunt";

            shadow.HandleHits();

            Assert.Equal(Game.Pixels(100, 110), ball.GetPosition());
            Assert.Equal(HitstunState.SHADOW_BUNTED_HIT, ball.hitableData.hitstunState);
            Assert.Equal(FPS.NKKIFJJEPOL(0.075m), ball.hitableData.hitstunDuration);
        }

        [Fact]
        public void ShadowHits_SkipAnEntityThatLeftTheWorld()
        {
            World world = Game.NewWorld();
            (BagPlayer bag, ShadowAbility shadow) = ShadowPlayer(world);
            // No entity has ID 99, so GetEntity returns null. The expected count is the same 4 as
            // after two real hits.
            bag.AddTrackedHitEntityID(99);

            shadow.HandleHits();

            Assert.Equal(4, bag.abilityData.specialAmount);
        }

        [Theory]
        [InlineData("PongCheckActivationPatch")]
        [InlineData("BagCheckActivationPatch")]
        public void UnlistedActivation_NeedsHitstunUnderTheThresholdAndANewPress(string patch)
        {
            Game.WithPatch(patch, () =>
            {
                BagPlayer bag = Game.NewWorld().AddEntity(new BagPlayer());
                // The PongAbility is built by hand on the bag, while the bag's own ShadowAbility
                // serves the bag patch.
                Ability ability = patch.StartsWith("Pong") ? new PongAbility { entity = bag } : bag.abilities.OfType<ShadowAbility>().Single();

                // 1.7 seconds of hitstun is under the threshold and 1.75 is not. Under it, the
                // check passes with true and fails with false.
                bag.StartHitstun(FPS.NKKIFJJEPOL(1.7m), HitstunState.HITSTUN);
                Assert.True(ability.CheckActivation(true));
                Assert.False(ability.CheckActivation(false));
                bag.StartHitstun(FPS.NKKIFJJEPOL(1.75m), HitstunState.HITSTUN);
                Assert.False(ability.CheckActivation(true));
            });
        }

        [Fact]
        public void UnlistedGetUpGrab_KeepsBallHitsOffFromStartupThroughTheBlaze()
        {
            Game.WithPatch("GETUPSetAbilityStatePatch", () =>
            {
                KidPlayer kid = Game.NewWorld().AddEntity(new KidPlayer());
                // Built by hand on the kid, so the patch alone drives the states below.
                Ability getUpGrab = new GetUpGrabAbility { entity = kid };

                // Ball hits are off from the startup state and stay off through the blaze. The out
                // state turns them back on and ends the blaze.
                getUpGrab.SetAbilityState("GET_UP_GRAB_PRE");
                Assert.False(kid.abilityData.canBeHitByBall);
                Assert.Equal("GET_UP_GRAB_PRE", kid.playerData.abilityState);
                getUpGrab.SetAbilityState("GET_UP_GRAB_DURING");
                Assert.False(kid.abilityData.canBeHitByBall);
                Assert.True(kid.abilityData.inGetUpBlaze);
                getUpGrab.SetAbilityState("GET_UP_GRAB_OUT");
                Assert.True(kid.abilityData.canBeHitByBall);
                Assert.False(kid.abilityData.inGetUpBlaze);
                Assert.Equal("GET_UP_GRAB_OUT", kid.playerData.abilityState);
            });
        }

        [Fact]
        public void Sweep_BallStepsByPixelsAndStopsAtTheStageEdge()
        {
            World world = Game.NewWorld();
            BallEntity ball = world.AddEntity(new BallEntity());
            // 10 pixels per frame times FDELTA_TIME, 1/60, moves the ball 10 pixels in one sweep.
            ball.entityData.velocity = Game.PixelsPerFrame(10, 0);

            // From 495.5 the full move would reach 505.5, past the edge at 500. The ball moves in
            // whole-pixel steps and stops at 500.5, five steps on.
            ball.SetPosition(Game.Pixels(495.5m, 100));
            ball.SweepCollision();
            Assert.Equal(Game.Pixels(500.5m, 100), ball.GetPosition());

            // Well inside the stage, the sweep ends exactly at start plus velocity times the frame
            // time, which is (110, 100) pixels.
            IVE start = Game.Pixels(100, 100);
            IVE end = IVE.GAFCIOAEGKD(start, IVE.AJOCFFLIIIH(ball.entityData.velocity, World.FDELTA_TIME));
            ball.SetPosition(start);
            ball.SweepCollision();
            Assert.Equal(end, ball.GetPosition());

            // With zero velocity, the ball stays where it is.
            ball.entityData.velocity = IVE.GCPFGINDGEM();
            ball.SweepCollision();
            Assert.Equal(end, ball.GetPosition());
        }

        [Fact]
        public void Sweep_OtherCollidablesStepByTheirSmallestSize()
        {
            World world = Game.NewWorld();
            KidPlayer kid = world.AddEntity(new KidPlayer());
            kid.SetPosition(Game.Pixels(390, 100));
            // 150 pixels per frame would carry the kid from 390 to 540, past the edge at 500. The
            // expected 510 is two steps of 60 pixels.
            kid.entityData.velocity = Game.PixelsPerFrame(150, 0);

            kid.SweepCollision();

            Assert.Equal(Game.Pixels(390 + 2 * 60, 100), kid.GetPosition());
        }

        [Fact]
        public void SoundBlast_HitsGroundedPlayersInTheBoxButTheExceptedOne()
        {
            World world = Game.NewWorld();
            KidPlayer grounded = world.AddEntity(new KidPlayer()), airborne = world.AddEntity(new KidPlayer());
            KidPlayer outside = world.AddEntity(new KidPlayer()), excepted = world.AddEntity(new KidPlayer());
            // The blast box spans x from -100 to 100 and y from 0 to 200 pixels. airborne stands
            // inside the box but off the floor, while outside stands at x 400, beyond it.
            airborne.SetPosition(Game.Pixels(0, 100));
            outside.SetPosition(Game.Pixels(400, 0));
            IVE dir = new IVE(1, 0);
            FPS speed = World.FPIXEL60_SIZE;

            // excepted is passed as the player to skip, so of the four only grounded is expected
            // to be hit.
            world.playerHandler.SoundBlastPlayersInBox(new JEPKNLONCHD(Game.Pixels(0, 100), Game.Pixels(200, 200)), dir, speed, excepted);

            Assert.Equal(HitstunState.HITSTUN, grounded.hitableData.hitstunState);
            Assert.Equal(Side.RIGHT, grounded.playerData.heading);
            // The velocity is dir times speed, (0.6, 0) units per second, which is 1 pixel per
            // frame. A positive x direction turns the player to face right.
            Assert.Equal(IVE.AJOCFFLIIIH(dir, speed), grounded.playerData.velocity);
            Assert.True(grounded.playerData.canBeHitByBall);
            foreach (KidPlayer untouched in new[] { airborne, outside, excepted })
            {
                // Players that were not hit keep no hitstun and zero velocity.
                Assert.Equal(HitstunState.NONE, untouched.hitableData.hitstunState);
                Assert.Equal(IVE.GCPFGINDGEM(), untouched.playerData.velocity);
            }
        }
    }
}
