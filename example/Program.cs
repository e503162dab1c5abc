// Does the loader's and the game's part: creates the plug-in and calls its Awake as the engine
// does, then sets entities up the way the game does and runs each patched method, printing what
// each job produced. Positions and sizes are printed in pixels, speeds in pixels a frame.
using System;
using System.Linq;
using System.Reflection;
using Abilities;
using GameplayEntities;
using LLHandlers;
using priberel;
using FPS = HHBCPNCDNDH;
using IVE = IBGCBLLKIHA;

// Awake runs before any entity exists, so whatever it sets up is in place for the rest of the
// program. GetMethod searches only non-public instance methods; if Awake is missing or public it
// returns null and Invoke throws NullReferenceException.
typeof(Plugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Plugin(), null);

// Player values and abilities
World world = new World();
KidPlayer kid = world.AddEntity(new KidPlayer());
Console.WriteLine($"Player values: jumpPower {PerFrame(kid.jumpPower)} pixels a frame, maxMove {PerFrame(kid.maxMove)}, extraJumpAmount {kid.extraJumpAmount}, canJumpCancelCharge {kid.canJumpCancelCharge}, minimumParryDuration {kid.minimumParryDuration}");
// Single throws unless the croc ends up with exactly one EatAbility, so a setup that adds none or
// two stops the program here.
EatAbility eat = world.AddEntity(new CrocPlayer()).abilities.OfType<EatAbility>().Single();
foreach (Ability ability in kid.abilities.Append(eat))
{
    // A state prints its name and duration. It adds "-> next" only when nextState differs from the
    // empty NO_ABILITYSTATE, and bracketed hitbox names only for a non-null, non-empty list (for
    // null, ?.Count > 0 is false). It adds "no shadow" only when castShadowForBag is off. A state
    // "swing" chained to "out" with hitbox "NEUTRAL_HITBOX" prints "swing <duration>s -> out
    // [NEUTRAL_HITBOX]".
    Console.WriteLine($"{ability.GetType().Name}: " + string.Join(", ", ability.states.Values.Select(state =>
        $"{state.name} {state.duration}s{(state.nextState == AbilityState.NO_ABILITYSTATE ? "" : " -> " + state.nextState)}{(state.hitboxes?.Count > 0 ? " [" + string.Join(" ", state.hitboxes) + "]" : "")}{(state.castShadowForBag ? "" : " no shadow")}")));
}
Console.WriteLine($"EatAbility ball spit offset {Pixels(eat.ballSpitOffset)}");

// Every character's boxes
foreach (Type type in new[] { typeof(BagPlayer), typeof(BoomPlayer), typeof(BossPlayer), typeof(CandyPlayer), typeof(CopPlayer), typeof(CrocPlayer),
    typeof(ElectroPlayer), typeof(GrafPlayer), typeof(KidPlayer), typeof(PongPlayer), typeof(RobotPlayer), typeof(SkatePlayer) })
{
    PlayerEntity player = new World().AddEntity((PlayerEntity)Activator.CreateInstance(type));
    // Hurtboxes print before hitboxes. The parry box is added through AddBox alone and sits in
    // neither dictionary, so it never appears here.
    Console.WriteLine($"{type.Name} boxes: " + string.Join(", ", player.hurtboxes.Select(box => $"{box.Key} {Pixels(box.Value.size)} at {Pixels(box.Value.offset)}")
        .Concat(player.hitboxes.Select(box => $"{box.Key} {Pixels(box.Value.size)} at {Pixels(box.Value.offset)}{(box.Value.bunts ? " bunts" : "")}{(box.Value.grabs ? " grabs" : "")}{(box.Value.cantBeParried ? " unparriable" : "")}"))));
}

// Ball visuals and the corpse
world = new World();
BallEntity ball = world.AddEntity(new BallEntity());
// GetVisual does not return null: for a name not yet set, it adds and returns an empty visual.
EntityVisual model = ball.GetVisual("main");
Console.WriteLine($"Ball visuals: layer {(int)ball.entityLayer}, main2D sprite {ball.GetVisual("main2D").sprite} on layer {(int)ball.GetVisual("main2D").layer}, trail {ball.trailLength}, standard scale {ball.standardScale}, main model {model.model.name} [{string.Join(" ", model.model.materials)}]");
CorpseEntity corpse = world.AddEntity(new CorpseEntity());
// Write keeps this and the next two prints on one line, beside the fly speed before any hit.
Console.Write($"Corpse: {corpse.itemType} item, hp {corpse.itemData.hp}, fly speed {PerFrame(corpse.minFlySpeed)} to {PerFrame(corpse.maxFlySpeed)} pixels a frame, gravity {PerFrame(corpse.gravity)}, damaged by {corpse.canBeDamagedBy}; fly speed {PerFrame(corpse.hitableData.flySpeed)}");
// Charge 3 runs first and charge 0 second, so the last value shows the first one overwritten.
corpse.SetFlySpeedOnHit(3);
Console.Write($", after a hit with charge 3: {PerFrame(corpse.hitableData.flySpeed)}");
corpse.SetFlySpeedOnHit(0);
Console.WriteLine($", then with charge 0: {PerFrame(corpse.hitableData.flySpeed)}");

// A hitbox hits the ball, then a bunt
kid = world.AddEntity(new KidPlayer());
// Position and velocity are set before the hit, so HandleHitboxHit sees a ball at (300, 100)
// pixels moving 10 pixels a frame to the left.
ball.SetPosition(IVE.AJOCFFLIIIH(new IVE(300, 100), World.FPIXEL_SIZE));
ball.entityData.velocity = IVE.AJOCFFLIIIH(new IVE(-10, 0), World.FPIXEL60_SIZE);
kid.HandleHitboxHit("NEUTRAL_HITBOX", ball);
// lastHitterIndex starts at -1, so any other value shows that the hit set a hitter.
Console.WriteLine($"Hitbox hit: ball pulled from (300, 100) to {Pixels(ball.GetPosition())}, last hitter {ball.hitableData.lastHitterIndex}, hitter state {kid.playerData.abilityState}, ball hit with the hitbox's stun state {ball.hitableData.hitstunState}");
kid.HandleHitboxHit("BUNT_HITBOX", ball);
Console.WriteLine($"Bunt hit: hitter state {kid.playerData.abilityState}, ball hitstun {ball.hitableData.hitstunState} for {ball.hitableData.hitstunDuration}s");

// The shadow special hits the ball and the corpse
BagPlayer bag = world.AddEntity(new BagPlayer());
bag.abilityData.specialVector2 = new IVE(1, 1);
bag.abilityData.specialHeading = Side.RIGHT;
// Both tracked entities carry over from the hits above, in the same world. The ball keeps the
// state the bunt left.
bag.AddTrackedHitEntityID(ball.entityID);
bag.AddTrackedHitEntityID(corpse.entityID);
bag.abilities.OfType<ShadowAbility>().Single().HandleHits();
Console.WriteLine($"Shadow hits: ball at {Pixels(ball.GetPosition())} in {ball.hitableData.hitstunState}, fromSpecial {ball.ballData.fromSpecial}; corpse at {Pixels(corpse.GetPosition())} playing {corpse.GetVisual("main").currentAnim}; specialFAmount {bag.abilityData.specialFAmount}, specialAmount {bag.abilityData.specialAmount}");

// Sweep collision against the right edge of the stage, at 500 pixels
ball.SetPosition(IVE.AJOCFFLIIIH(new IVE(495, 100), World.FPIXEL_SIZE));
ball.entityData.velocity = IVE.AJOCFFLIIIH(new IVE(10, 0), World.FPIXEL60_SIZE);
// The ball starts 5 pixels short of the edge at 10 pixels a frame. A move over the whole frame
// would end at 505, 5 pixels past the edge, so the printed x shows where the sweep left it
// instead.
ball.SweepCollision();
Console.Write($"Sweep: ball from (495, 100) at 10 pixels a frame stops at {Pixels(ball.GetPosition())}");
// Velocity is not set again, so this run uses whatever the first sweep left in
// entityData.velocity.
ball.SetPosition(IVE.AJOCFFLIIIH(new IVE(100, 100), World.FPIXEL_SIZE));
ball.SweepCollision();
Console.WriteLine($"; from (100, 100) it ends at {Pixels(ball.GetPosition())}");

// The sound blast
world = new World();
// Grounded and excepted both stay at the starting position. Any difference between their lines
// therefore comes from excepted being the blast's last argument.
KidPlayer grounded = world.AddEntity(new KidPlayer()), airborne = world.AddEntity(new KidPlayer()), excepted = world.AddEntity(new KidPlayer());
airborne.SetPosition(IVE.AJOCFFLIIIH(new IVE(0, 100), World.FPIXEL_SIZE));
world.playerHandler.SoundBlastPlayersInBox(new JEPKNLONCHD(IVE.AJOCFFLIIIH(new IVE(0, 100), World.FPIXEL_SIZE), IVE.AJOCFFLIIIH(new IVE(200, 200), World.FPIXEL_SIZE)), new IVE(1, 0), World.FPIXEL60_SIZE, excepted);
foreach ((string name, KidPlayer player) in new[] { ("grounded", grounded), ("airborne", airborne), ("excepted", excepted) })
{
    Console.WriteLine($"Sound blast, {name} player: {player.hitableData.hitstunState}, heading {player.playerData.heading}, velocity {Pixels(player.playerData.velocity)}");
}

// Local functions are in scope across all top-level statements, so the prints above can call them.
// Pixels passes a vector through FCGOICMIBEA with World.FPIXEL_SIZE, the factor given to
// AJOCFFLIIIH when positions are built from pixels. PerFrame does the same for speeds with
// World.FPIXEL60_SIZE.
static string Pixels(IVE vector) => IVE.FCGOICMIBEA(vector, World.FPIXEL_SIZE).ToString();
static FPS PerFrame(FPS speed) => FPS.FCGOICMIBEA(speed, World.FPIXEL60_SIZE);
