/*
 * Checks the values, abilities, hitboxes and visuals that entities get when they are added to a
 * world from Game.NewWorld, in which the plug-in's patches run on the set-up methods. Each test
 * builds a fresh world, adds one entity through AddEntity and compares its fields with expected
 * numbers. Those numbers are decimals turned into FPS by Number, and speeds are often combined
 * with World.FPIXEL60_SIZE through FPS.AJOCFFLIIIH. Tests that use Game.WithPatch run their body
 * with one named patch applied, for patches that the start-up list in StartTests leaves out.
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
    /// Entities set up by the game's stand-in, through the plug-in's patches.
    /// </summary>
    public class SetUpTests
    {
        /// <summary>
        /// Lets expectations be written as decimals such as 0.5m or 30 and turned into FPS through
        /// FPS.NKKIFJJEPOL, so they compare directly with the entity's FPS fields.
        /// </summary>
        static FPS Number(decimal value) => FPS.NKKIFJJEPOL(value);

        [Fact]
        public void PlayerValues_AreThePluginsAndUnsetValuesStay()
        {
            // Two fields are preset so the checks can tell overwritten values from kept ones:
            // expressTauntPhase1Duration must still be 0.5 afterwards, and hitAngleUpForward must
            // equal the 30 given to hitAngleUp.
            World world = Game.NewWorld();
            KidPlayer kid = world.AddEntity(new KidPlayer());
            kid.expressTauntPhase1Duration = Number(0.5m);
            kid.hitAngleUp = Number(30);

            kid.SetEntityValues();

            // Jump power and apex-out are pixel counts of 22 and -4 combined with
            // World.FPIXEL60_SIZE, and the parry length is 24 frames turned by
            // framesDuration60fps.
            Assert.Equal(FPS.AJOCFFLIIIH(Number(22), World.FPIXEL60_SIZE), kid.jumpPower);
            Assert.Equal(FPS.AJOCFFLIIIH(Number(-4), World.FPIXEL60_SIZE), kid.apexOut);
            Assert.Equal(kid.framesDuration60fps(24), kid.minimumParryDuration);
            Assert.Equal(1, kid.extraJumpAmount);
            Assert.True(kid.canJumpCancelCharge);
            Assert.Equal(Number(30), kid.hitAngleUpForward);
            Assert.Equal(Number(0.5m), kid.expressTauntPhase1Duration);
        }

        [Fact]
        public void PlayerAbilities_AreTheDownAirSwingAndTheTaunt()
        {
            World world = Game.NewWorld();
            KidPlayer kid = world.AddEntity(new KidPlayer());

            // The list must hold exactly a DownAirSwingAbility and then a TauntAbility, because
            // abilities[0] and abilities[1] below pick them by position.
            Assert.Equal(new[] { typeof(DownAirSwingAbility), typeof(TauntAbility) }, kid.abilities.Select(ability => ability.GetType()));
            var downAir = kid.abilities[0].states;
            // The keys are compared in the dictionary's enumeration order, so the six down-air
            // states must come out in this order.
            Assert.Equal(new[] { "DOWN_AIR_WIND_UP", "DOWN_AIR_WOOSH", "DOWN_AIR_FOLLOW_THROUGH", "DOWN_AIR_OUT", "DOWN_AIR_HIT", "DOWN_AIR_LAND" }, downAir.Keys);
            // The first four states, from wind-up to out, last 4, 11, 3 and 9 frames; land is
            // checked by name at 12 frames, and hit is checked only for its next state.
            Assert.Equal(new[] { 4, 11, 3, 9 }.Select(kid.framesDuration60fps), downAir.Values.Take(4).Select(state => state.duration));
            Assert.Equal(kid.framesDuration60fps(12), downAir["DOWN_AIR_LAND"].duration);
            // A hit goes back to follow-through, which then leads to out.
            Assert.Equal("DOWN_AIR_OUT", downAir["DOWN_AIR_FOLLOW_THROUGH"].nextState);
            Assert.Equal("DOWN_AIR_FOLLOW_THROUGH", downAir["DOWN_AIR_HIT"].nextState);

            var taunt = kid.abilities[1].states;
            Assert.Equal(new[] { "TAUNT1", "TAUNT2", "TAUNT_IDLE", "TAUNT_IDLE_OUT" }, taunt.Keys);
            // No taunt state casts a shadow for the bag, and only TAUNT2 and TAUNT_IDLE carry the
            // taunt action hitbox, in that order.
            Assert.All(taunt.Values, state => Assert.False(state.castShadowForBag));
            Assert.Equal(new[] { "TAUNT2", "TAUNT_IDLE" }, taunt.Values.Where(state => state.hitboxes.Contains("TAUNT_ACTION_HITBOX")).Select(state => state.name));
        }

        [Fact]
        public void CrocEatAbility_HasItsDurationsStatesAndSpitOffset()
        {
            World world = Game.NewWorld();
            // Single fails the test if the croc has no EatAbility or has more than one.
            EatAbility eat = world.AddEntity(new CrocPlayer()).abilities.OfType<EatAbility>().Single();

            // Each duration is a step count combined with a step of 0.0166667 through
            // FPS.AJOCFFLIIIH: eat is 10, spit wind-up 6, spit 7 and spit out 13.
            FPS step = Number(0.0166667m);
            Assert.Equal(new[] { 10, 6, 7, 13 }.Select(steps => FPS.AJOCFFLIIIH(step, Number(steps))), new[] { eat.eatDuration, eat.spitWindUpDuration, eat.spitDuration, eat.spitOutDuration });
            // Each state is written as "name -> next", and a null or empty next state leaves
            // nothing after the arrow, as for move, corpse-eating and follow-through.
            Assert.Equal(new[]
            {
                "CROC_BALL_EAT -> CROC_BALL_MOVE", "CROC_BALL_MOVE -> ", "CROC_BALL_SPIT_WIND_UP -> CROC_BALL_SPIT", "CROC_BALL_EAT_CORPSE -> ",
                "CROC_BALL_SPIT -> CROC_BALL_SPIT_FOLLOW_THROUGH", "CROC_BALL_SPIT_DEFLECT -> CROC_BALL_SPIT_FOLLOW_THROUGH", "CROC_BALL_SPIT_FOLLOW_THROUGH -> "
            }, eat.states.Values.Select(state => $"{state.name} -> {state.nextState}"));
            // The follow-through state must last as long as spitOutDuration, so the two have to
            // change together.
            Assert.Equal(eat.spitOutDuration, eat.states["CROC_BALL_SPIT_FOLLOW_THROUGH"].duration);
            Assert.Equal(Game.Pixels(45, 15), eat.ballSpitOffset);
        }

        [Theory]
        [InlineData(typeof(BagPlayer), "GRAB_HITBOX", 124, 148, 57, 0, false, true)]
        [InlineData(typeof(BoomPlayer), "BUNT_HITBOX", 124, 106, 57, -17, true, false)]
        [InlineData(typeof(BossPlayer), "SOUNDBLAST_HITBOX", 300, 110, 120, -40, false, false)]
        [InlineData(typeof(CandyPlayer), "BUNT_HITBOX", 90, 78, 75, 77, true, false)]
        [InlineData(typeof(CopPlayer), "BUNT_HITBOX2", 86.5, 77, 75.75, 75.5, true, false)]
        [InlineData(typeof(CrocPlayer), "WALL_SWING", 130, 158, 55, 11, false, false)]
        [InlineData(typeof(ElectroPlayer), "TAUNT_ACTION_HITBOX", 75, 60, 100, 65, true, false)]
        [InlineData(typeof(GrafPlayer), "NEUTRAL_HITBOX", 124 + 14, 148, 57 + 7, 0, false, false)]
        [InlineData(typeof(KidPlayer), "TAUNT_ACTION_HITBOX", 30, 50, 10, 83, true, false)]
        [InlineData(typeof(PongPlayer), "TAUNT_ACTION_HITBOX", 50, 50, 77.5, 10.5, true, false)]
        [InlineData(typeof(RobotPlayer), "KICKFLIP", 150, 130, 0, -47, false, false)]
        [InlineData(typeof(SkatePlayer), "TAUNT_ACTION_HITBOX", 40, 40, 11, 55, true, false)]
        public void CharacterBoxes_AreTheCharactersOwn(Type character, string box, double width, double height, double x, double y, bool bunts, bool grabs)
        {
            World world = Game.NewWorld();
            // Activator.CreateInstance needs each row's type to have a public parameterless
            // constructor, and the cast throws unless the type derives from PlayerEntity.
            PlayerEntity player = world.AddEntity((PlayerEntity)Activator.CreateInstance(character));

            PlayerHitbox hitbox = player.hitboxes[box];
            // The doubles go through decimal because attribute arguments can't be decimal; values
            // such as 86.5 and 75.75 still reach Game.Pixels exactly.
            Assert.Equal(Game.Pixels((decimal)width, (decimal)height), hitbox.size);
            Assert.Equal(Game.Pixels((decimal)x, (decimal)y), hitbox.offset);
            Assert.Equal(bunts, hitbox.bunts);
            // Grabbing counts only when grabs and cantBeParried are both set: a true row needs
            // both flags, and a false row fails only if both are set.
            Assert.Equal(grabs, hitbox.grabs && hitbox.cantBeParried);
        }

        [Theory]
        [InlineData("BagPlayerSetEntityBoxesPatch", typeof(BagPlayer), "BUNT_HITBOX2", 80, 77)]
        [InlineData("GrafPlayerSetEntityBoxesPatch", typeof(GrafPlayer), "GRAFFITI_HITBOX", 150, 78)]
        public void UnlistedCharacterBoxes_AreBuiltOnce(string patch, Type character, string box, double width, double height)
        {
            // The named patch is applied only for this body.
            Game.WithPatch(patch, () =>
            {
                PlayerEntity player = Game.NewWorld().AddEntity((PlayerEntity)Activator.CreateInstance(character));

                Assert.Equal(Game.Pixels((decimal)width, (decimal)height), player.hitboxes[box].size);
                // Exactly one MOVE box must exist, so building the boxes a second time would fail
                // here.
                Assert.Single(player.boxes, added => added.boxType == BoxType.MOVE);
            });
        }

        [Fact]
        public void UnlistedBallValues_AreTheBallsSpeedsAndDurations()
        {
            // The ball values are checked with this patch in place: a dead time of 1.5 and a pong
            // speed of 34 combined with FPIXEL60_SIZE.
            Game.WithPatch("BALLSetEntityValuesPatch", () =>
            {
                BallEntity ball = Game.NewWorld().AddEntity(new BallEntity());

                Assert.Equal(Number(1.5m), ball.deadDuration);
                Assert.Equal(FPS.AJOCFFLIIIH(Number(34), World.FPIXEL60_SIZE), ball.pongBallSpeed);
            });
        }

        [Fact]
        public void BallVisuals_AreTheSpriteTrailAndModel()
        {
            World world = Game.NewWorld();
            BallEntity ball = world.AddEntity(new BallEntity());

            // The entity layer and the 2D visual's layer are both cast to int and must be 5.
            Assert.Equal(5, (int)ball.entityLayer);
            Assert.Equal("ball", ball.GetVisual("main2D").sprite);
            Assert.Equal(5, (int)ball.GetVisual("main2D").layer);
            Assert.Equal(90, ball.trailLength);
            Assert.Equal(1f, ball.standardScale);
            // The 3D visual "main" must use the ball model with ballMat and then multiballMat.
            Assert.Equal("ball", ball.GetVisual("main").model.name);
            Assert.Equal(new[] { "ballMat", "multiballMat" }, ball.GetVisual("main").model.materials);
        }

        [Fact]
        public void Corpse_IsABallItemAndFliesFasterByItsCharge()
        {
            World world = Game.NewWorld();
            CorpseEntity corpse = world.AddEntity(new CorpseEntity());

            Assert.Equal(ItemType.BALL, corpse.itemType);
            Assert.Equal(FPS.AJOCFFLIIIH(Number(100), World.FPIXEL60_SIZE), corpse.maxFlySpeed);
            Assert.Equal(FPS.AJOCFFLIIIH(Number(19), World.FPIXEL60_SIZE), corpse.minFlySpeed);
            Assert.Equal(FPS.AJOCFFLIIIH(Number(27), World.FPIXEL60_SIZE), corpse.gravity);
            Assert.Equal(10, corpse.itemData.hp);
            // Only charged or smashed hits, combined as flags, may damage the corpse.
            Assert.Equal(ItemEntity.ITEM_DAMAGE_TYPE.CHARGED | ItemEntity.ITEM_DAMAGE_TYPE.SMASHED, corpse.canBeDamagedBy);
            Assert.True(corpse.isCorpse);

            // Starting from minFlySpeed, a charge of 3 must give FPS.GAFCIOAEGKD of that minimum
            // and 3 scaled pixels, which here is 19 and 3.
            corpse.hitableData.flySpeed = corpse.minFlySpeed;
            corpse.SetFlySpeedOnHit(3);
            FPS faster = FPS.GAFCIOAEGKD(corpse.minFlySpeed, FPS.AJOCFFLIIIH(Number(3), World.FPIXEL60_SIZE));
            Assert.Equal(faster, corpse.hitableData.flySpeed);
            // A charge of 0 must leave the speed from the charge-3 hit as it was, so it is checked
            // against the same value.
            corpse.SetFlySpeedOnHit(0);
            Assert.Equal(faster, corpse.hitableData.flySpeed);
        }
    }
}
