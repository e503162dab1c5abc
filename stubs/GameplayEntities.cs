// Stand-in for the game's entities (the game is not on these machines): the entity classes, their
// data, boxes and visuals, with the members that src/ uses. Values are plain fields; the methods
// that src/ patches are the game's own, kept empty or plain, and never inlined, so that a patch
// always takes effect. Drawing, sound and effects do nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Abilities;
using LLHandlers;
using UnityEngine;
using FPS = HHBCPNCDNDH;
using IVE = IBGCBLLKIHA;

namespace GameplayEntities
{
    public enum EntityType
    {
        NONE,
        BALL,
        ITEM
    }

    public enum BoxType
    {
        MOVE = 0,
        MOVEBOX = 0,
        HURTBOX = 1,
        HITBOX = 2,
        PARRYING = 4
    }

    /// <summary>
    /// The drawing layers; src/ only gives their numbers.
    /// </summary>
    public enum Layer
    {
    }

    public enum Side
    {
        LEFT,
        RIGHT
    }

    public enum HitstunState
    {
        NONE,
        HITSTUN,
        BUNTED_HIT,
        SHADOW_HIT,
        SHADOW_BUNTED_HIT,
        SHIELDED_DEFLECTING,
        SHIELDED_ROCKET_DEFLECTING,
        PRE_THU_MATCH_OVER
    }

    public enum PlayerState
    {
        NONE,
        GROUNDED,
        ATTACKING,
        TAUNT,
        INTANGIBLE
    }

    public enum Character
    {
        NONE,
        RANDOM,
        RANNO,
        BAG,
        BOOM,
        BOSS,
        CANDY,
        COP,
        CROC,
        ELECTRO,
        GRAF,
        KID,
        PONG,
        ROBOT,
        SKATE
    }

    public enum BallType
    {
        NORMAL
    }

    public class EntityData
    {
        public IVE position;
        public IVE velocity;
        public IVE prePosition;
    }

    public class MovableData : EntityData
    {
        public Side heading;
        public Powerup powerup;
        public PowerupPhase powerupPhase;
        public string abilityState;
    }

    public class HitableData : MovableData
    {
        public BGHNEHPFHGC team;
        public bool canBeHitByBall = true;
        public int lastHitterIndex = -1;
        public IVE preHitstunVelocity;
        public FPS flySpeed;
        public HitstunState hitstunState;
        public FPS hitstunDuration;
    }

    public class AttackingData : HitableData
    {
        public bool hitSomething;
        public List<int> trackedHitEntityID = new List<int>();
    }

    public class AbilityData : AttackingData
    {
        public IVE specialVector2;
        public Side specialHeading;
        public FPS specialFAmount;
        public int specialAmount;
        public bool inGetUpBlaze;
        public FPS chargeDuration;
    }

    public class PlayerData : AbilityData
    {
        public PlayerState playerState;
    }

    public class BallData : HitableData
    {
        public BallState ballState;
        public bool fromSpecial;
        /// <summary>Each player's touches on the ball, by player index.</summary>
        public int[] volleyballCombos = new int[4];
    }

    public class ItemData : HitableData
    {
        public bool hasStageCollision;
        public bool canBeHitByPlayer;
        public int hp;
    }

    /// <summary>
    /// A box that follows its entity: its bounds are centred on the entity's position plus offset.
    /// </summary>
    public class Box
    {
        public IVE position;
        public IVE offset;
        public IVE size;
        public BoxType boxType;
        public bool active;
        public bool parentless;

        public Box(IVE position, IVE offset, IVE size, BoxType boxType, bool active = false)
        {
            this.position = position;
            this.offset = offset;
            this.size = size;
            this.boxType = boxType;
            this.active = active;
        }

        public JEPKNLONCHD bounds => new JEPKNLONCHD(IVE.GAFCIOAEGKD(position, offset), size);
    }

    public class PlayerHitbox : Box
    {
        public string abilityHitState;
        public string fullChargeHitAbilityState;
        public bool canCharge;
        public HitstunState stunState;
        public bool bunts;
        public bool grabs;
        public bool cantBeParried;
        public bool checkByHand;
        public bool cantClash;

        public PlayerHitbox(IVE position, IVE offset, IVE size, string abilityHitState, string fullChargeHitAbilityState)
            : base(position, offset, size, BoxType.HITBOX)
        {
            this.abilityHitState = abilityHitState;
            this.fullChargeHitAbilityState = fullChargeHitAbilityState;
            canCharge = fullChargeHitAbilityState != string.Empty;
        }
    }

    /// <summary>
    /// One visual of an entity: a sprite or a model, and the animation it plays.
    /// </summary>
    public class EntityVisual
    {
        public string sprite;
        public Layer layer;
        public AOOJOMIECLD model;
        public int flipMode;
        public string currentAnim = string.Empty;
    }

    public class Entity
    {
        public int entityID;
        public EntityType entityType;
        public EntityData entityData = new EntityData();
        public FPS gravityForce;
        public FPS maxGravity;

        public PlayerHandler playerHandler => World.instance.playerHandler;
        public EffectHandler effectHandler => EffectHandler.instance;

        public IVE GetPosition() => entityData.position;

        public virtual void SetPosition(IVE position)
        {
            entityData.position = position;
        }

        public bool IsBall() => entityType == EntityType.BALL;

        public FPS framesDuration60fps(int frames) => FPS.FCGOICMIBEA(FPS.NKKIFJJEPOL(frames), FPS.NKKIFJJEPOL(60));

        public void UpdateUnityTransform()
        {
        }

        public virtual void SetEntityValues()
        {
        }

        public virtual void SetEntityBoxes()
        {
        }

        public virtual void SetEntityAbilities()
        {
        }

        public virtual void SetEntityVisuals()
        {
        }
    }

    public class VisualEntity : Entity
    {
        public Dictionary<string, EntityVisual> visuals = new Dictionary<string, EntityVisual>();
        public Layer entityLayer;

        public EntityVisual GetVisual(string visualName)
        {
            if (!visuals.TryGetValue(visualName, out EntityVisual visual))
            {
                visuals[visualName] = visual = new EntityVisual();
            }
            return visual;
        }

        public void SetVisualSprite(string visualName, string sprite, BGHNEHPFHGC team, bool animated, bool flip, int frameSize, JKMAAHELEMF offset, float rotation, bool mirror, float scale, Layer layer, Color32 color)
        {
            EntityVisual visual = GetVisual(visualName);
            visual.sprite = sprite;
            visual.layer = layer;
        }

        public void SetVisualModel(string visualName, AOOJOMIECLD model, bool flip, bool visible)
        {
            GetVisual(visualName).model = model;
        }
    }

    public class AnimatableEntity : VisualEntity
    {
        public EntityVisual GetAnimDataOfVisual(string visualName) => GetVisual(visualName);

        public void PlayAnim(string anim, string visualName)
        {
            GetVisual(visualName).currentAnim = anim;
        }

        public void UpdateAnimatableEntity()
        {
        }
    }

    public class CollidableEntity : AnimatableEntity
    {
        public List<Box> boxes = new List<Box>();

        public Box AddBox(Box box)
        {
            boxes.Add(box);
            return box;
        }

        public override void SetPosition(IVE position)
        {
            base.SetPosition(position);
            foreach (Box box in boxes)
            {
                box.position = position;
            }
        }

        public void ClampWithinStage()
        {
            IVE position = GetPosition(), min = World.instance.stage.DLIFPGENCIG(), max = World.instance.stage.GKKKKGIFFDH();
            SetPosition(new IVE(FPS.BBGBJJELCFJ(FPS.ANJPNFDPHFP(position.GCPKPHMKLBN, max.GCPKPHMKLBN), min.GCPKPHMKLBN),
                FPS.BBGBJJELCFJ(FPS.ANJPNFDPHFP(position.CGJJEHPPOAN, max.CGJJEHPPOAN), min.CGJJEHPPOAN)));
        }

        /// <summary>
        /// In volleyball, keeps the entity on the team's half: red left of the net, blue right.
        /// </summary>
        public void ClampWithinVolleyballSide(BGHNEHPFHGC team)
        {
            if (JOMBNFKIHIC.GIGAKBJGFDI.PNJOKAICMNN != GameMode.VOLLEYBALL)
            {
                return;
            }
            IVE position = GetPosition();
            FPS net = World.instance.stage.center.GCPKPHMKLBN;
            position.GCPKPHMKLBN = team == BGHNEHPFHGC.RED ? FPS.ANJPNFDPHFP(position.GCPKPHMKLBN, net) : FPS.BBGBJJELCFJ(position.GCPKPHMKLBN, net);
            SetPosition(position);
        }

        /// <summary>
        /// Whether the entity touches or has passed the stage's edge.
        /// </summary>
        public bool CheckSweep()
        {
            IVE position = GetPosition(), min = World.instance.stage.DLIFPGENCIG(), max = World.instance.stage.GKKKKGIFFDH();
            return position.GCPKPHMKLBN.value <= min.GCPKPHMKLBN.value || position.GCPKPHMKLBN.value >= max.GCPKPHMKLBN.value
                || position.CGJJEHPPOAN.value <= min.CGJJEHPPOAN.value || position.CGJJEHPPOAN.value >= max.CGJJEHPPOAN.value;
        }

        /// <summary>
        /// The smallest side of the entity's move boxes.
        /// </summary>
        public FPS GetSmallestCollisionSize()
        {
            return boxes.Where(box => box.boxType == BoxType.MOVE).SelectMany(box => new[] { box.size.GCPKPHMKLBN, box.size.CGJJEHPPOAN }).Aggregate(FPS.ANJPNFDPHFP);
        }

        /// <summary>
        /// The game's own sweep moves the whole frame at once; this plug-in replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SweepCollision()
        {
            SetPosition(IVE.GAFCIOAEGKD(GetPosition(), IVE.AJOCFFLIIIH(entityData.velocity, World.FDELTA_TIME)));
        }
    }

    public class MovableEntity : CollidableEntity
    {
        public Character character;
        public Box moveBox;
        public FPS slideDeacc, autoSlideDeacc, crouchInDuration, crouchOutDuration, crouchMinDuration, maxAirMove, landDuration;
        public FPS gravityForceUp, gravityForceApex, gravityForceFastFall, knockbackGravity, jumpPower, apexIn, apexOut;
        public FPS groundAcc, groundDeacc, airAcc, airDeacc, maxMove, stunGroundDeacc, stunAirDeacc, startRunDuration;
        public int extraJumpAmount;
        public int turnRunFrames;
        public bool canJumpCancelCharge;

        public void SetAbilityState(string state)
        {
            ((MovableData)entityData).abilityState = state;
        }

        public void PlaySfx(Sfx sfx)
        {
        }
    }

    public class HitableEntity : MovableEntity
    {
        public HitableData hitableData => (HitableData)entityData;
        public FPS maxFlySpeed;
        public FPS minFlySpeed;

        public bool MatchPowerupIs(Powerup powerup, PowerupPhase phase) => hitableData.powerup == powerup && hitableData.powerupPhase == phase;

        public void StartHitstun(FPS duration, HitstunState state)
        {
            hitableData.hitstunDuration = duration;
            hitableData.hitstunState = state;
        }

        public FPS RemainingHitstunTime() => hitableData.hitstunDuration;

        public PlayerEntity GetLastPlayerHitter() => hitableData.lastHitterIndex < 0 ? null : playerHandler.GetPlayerEntity(hitableData.lastHitterIndex);

        public void HitByTeam(BGHNEHPFHGC team)
        {
        }

        public BGHNEHPFHGC GetTeam() => hitableData.team;

        public void SetFlySpeed(FPS flySpeed, bool forced)
        {
            hitableData.flySpeed = flySpeed;
        }
    }

    public class AttackingEntity : HitableEntity
    {
        public AttackingData attackingData => (AttackingData)entityData;
        public Dictionary<string, PlayerHitbox> hitboxes = new Dictionary<string, PlayerHitbox>();
        public Dictionary<string, Box> hurtboxes = new Dictionary<string, Box>();
        public Box parryBox;
        public Box counterParryBox;
        public FPS deflectVelocity;
        public FPS hitAngleUp;
        public FPS hitAngleUpForward;

        /// <summary>
        /// The first hurtbox, the one a standing fighter uses, starts active.
        /// </summary>
        public Box CreateHurtbox(string name, IVE size, IVE offset)
        {
            return hurtboxes[name] = AddBox(new Box(GetPosition(), offset, size, BoxType.HURTBOX, hurtboxes.Count == 0));
        }

        public void SetCombos(BallEntity ball, bool bunt)
        {
            ball.ballData.volleyballCombos[((AbilityEntity)this).playerIndex]++;
        }

        public void AddTrackedHitEntityID(int entityID)
        {
            attackingData.trackedHitEntityID.Add(entityID);
        }
    }

    public class HittingEntity : AttackingEntity
    {
        public FPS parryHitstunDuration;
        public FPS parryKnockbackSpeed;

        /// <summary>
        /// The game's own hitbox hit; this plug-in replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HandleHitboxHit(string boxName, HitableEntity hitEntity)
        {
        }

        public void RallyEvent(HitableEntity hitEntity)
        {
        }

        public void GiveBall(BallState ballState, BallEntity ball, bool fromHit)
        {
            ball.ballData.ballState = ballState;
        }
    }

    public class AbilityEntity : HittingEntity
    {
        public AbilityData abilityData => (AbilityData)entityData;
        public int playerIndex;
        public ALDOKEMAOMB player;
        public List<Ability> abilities = new List<Ability>();
        public Dictionary<string, AbilityState> abilityStates = new Dictionary<string, AbilityState>();
        public FPS chargeMaxDuration, fullChargeMargin, parryKnockbackDurationStandard, deflectWindUpDuration;
        public FPS preWindUpDuration, windUpDuration, swing1Duration, swing2Duration, followThroughDuration, swingReturnDuration;
        public FPS preBuntDuration, buntInDuration, buntWooshDuration, buntOutDuration;
        public FPS smashWindUpDuration, smashReadyDuration, smashOverheadSwingDuration, smashFrontSwingDuration, smashOutDuration;
        public FPS expressWindUpDuration, expressCooldownDuration, expressTauntPhase1Duration, expressTauntPhase2Duration;

        public void AddAbility(Ability ability)
        {
            abilities.Add(ability);
        }

        /// <summary>
        /// A hitbox with a full-charge hit state can be charged.
        /// </summary>
        public PlayerHitbox CreateHitbox(string name, IVE size, IVE offset, string abilityHitState, bool smash, FPS duration = default, string fullChargeHitAbilityState = "")
        {
            return hitboxes[name] = (PlayerHitbox)AddBox(new PlayerHitbox(GetPosition(), offset, size, abilityHitState, fullChargeHitAbilityState));
        }

        public bool ChargedEnoughToBeFullCharge() => !FPS.HPLPMEAOJPM(abilityData.chargeDuration, FPS.FCKBPDNEAOG(chargeMaxDuration, fullChargeMargin));

        public void Hit(HitableEntity hitEntity, bool hitPause, FPS hitstunDuration, HitstunState hitstunState, bool fromSpecial, bool fromHitbox)
        {
            hitEntity.StartHitstun(hitstunDuration, hitstunState);
        }
    }

    public class GetHitPlayerEntity : AbilityEntity
    {
        public FPS getHitKillDuration;
        public FPS deathRattle;
        public FPS getHitDuration;
    }

    public class PlayerEntity : GetHitPlayerEntity
    {
        public PlayerData playerData => (PlayerData)entityData;
        public int pxHeight = 148;
        public FPS startParryBeforeEndMinusThis;
        public FPS minimumParryDuration;
        public FPS smallKnockbackDuration;

        public PlayerEntity()
        {
            entityData = new PlayerData();
        }

        /// <summary>
        /// The game's own values; this plug-in replaces them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityValues()
        {
        }

        /// <summary>
        /// The game's own abilities; this plug-in replaces them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityAbilities()
        {
        }

        /// <summary>
        /// The plain front boxes: swing and smash of the swing's size and offset, and the parry box.
        /// </summary>
        public virtual void SetFrontHitboxesAndParryBoxes(IVE sizeSwing, IVE offsetSwing)
        {
            CreateHitbox("NEUTRAL_HITBOX", IVE.AJOCFFLIIIH(sizeSwing, World.FPIXEL_SIZE), IVE.AJOCFFLIIIH(offsetSwing, World.FPIXEL_SIZE), "SWING_HIT", false, FPS.DBOMOJGKIFI, "SWING_FULLCHARGE_HIT");
            CreateHitbox("SMASH_HITBOX", IVE.AJOCFFLIIIH(sizeSwing, World.FPIXEL_SIZE), IVE.AJOCFFLIIIH(offsetSwing, World.FPIXEL_SIZE), "SMASH_FRONT_HIT", true);
            parryBox = AddBox(new Box(GetPosition(), IVE.GCPFGINDGEM(), IVE.AJOCFFLIIIH(new IVE(100, 100), World.FPIXEL_SIZE), BoxType.PARRYING, true));
        }

        public bool OnGround() => !FPS.OAHDEOGKOIM(GetPosition().CGJJEHPPOAN, World.instance.stage.DLIFPGENCIG().CGJJEHPPOAN);

        public bool AnythingTracked() => playerData.trackedHitEntityID.Exists(entityID => entityID != World.NO_ENTITY_ID);

        public Box GetCurrentlyActiveHurtbox() => hurtboxes.Values.FirstOrDefault(box => box.active);
    }

    public class BagPlayer : PlayerEntity
    {
        public BagPlayer()
        {
            character = Character.BAG;
        }

        /// <summary>
        /// The game's own boxes, here the plain front boxes; this plug-in may replace them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            SetFrontHitboxesAndParryBoxes(new IVE(124, pxHeight), new IVE(57, 0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetFrontHitboxesAndParryBoxes(IVE sizeSwing, IVE offsetSwing)
        {
            base.SetFrontHitboxesAndParryBoxes(sizeSwing, offsetSwing);
        }

        public override void SetEntityAbilities()
        {
            base.SetEntityAbilities();
            AddAbility(new ShadowAbility(this));
        }
    }

    public class GrafPlayer : PlayerEntity
    {
        public PlayerHitbox graffitiBox;

        public GrafPlayer()
        {
            character = Character.GRAF;
        }

        /// <summary>
        /// The game's own boxes, here the plain front boxes; this plug-in may replace them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            SetFrontHitboxesAndParryBoxes(new IVE(124, pxHeight), new IVE(57, 0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetFrontHitboxesAndParryBoxes(IVE sizeSwing, IVE offsetSwing)
        {
            base.SetFrontHitboxesAndParryBoxes(sizeSwing, offsetSwing);
        }

        public void SetNormalHitboxes(IVE sizeSwing, IVE offsetSwing, IVE sizeSmashTop, IVE offsetSmashTop)
        {
            SetFrontHitboxesAndParryBoxes(sizeSwing, offsetSwing);
            CreateHitbox("SMASH_TOP_HITBOX", IVE.AJOCFFLIIIH(sizeSmashTop, World.FPIXEL_SIZE), IVE.AJOCFFLIIIH(offsetSmashTop, World.FPIXEL_SIZE), "SMASH_OVERHEAD_HIT", true);
        }
    }

    public class CrocPlayer : PlayerEntity
    {
        public CrocPlayer()
        {
            character = Character.CROC;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            base.SetEntityBoxes();
        }

        public override void SetEntityAbilities()
        {
            base.SetEntityAbilities();
            AddAbility(new EatAbility(this));
        }
    }

    public class BoomPlayer : PlayerEntity
    {
        public BoomPlayer()
        {
            character = Character.BOOM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            base.SetEntityBoxes();
        }
    }

    public class BossPlayer : PlayerEntity
    {
        public BossPlayer()
        {
            character = Character.BOSS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            base.SetEntityBoxes();
        }
    }

    public class CandyPlayer : PlayerEntity
    {
        public CandyPlayer()
        {
            character = Character.CANDY;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            base.SetEntityBoxes();
        }
    }

    public class CopPlayer : PlayerEntity
    {
        public CopPlayer()
        {
            character = Character.COP;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            base.SetEntityBoxes();
        }
    }

    public class ElectroPlayer : PlayerEntity
    {
        public ElectroPlayer()
        {
            character = Character.ELECTRO;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            base.SetEntityBoxes();
        }
    }

    public class KidPlayer : PlayerEntity
    {
        public KidPlayer()
        {
            character = Character.KID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            base.SetEntityBoxes();
        }
    }

    public class PongPlayer : PlayerEntity
    {
        public PongPlayer()
        {
            character = Character.PONG;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            base.SetEntityBoxes();
        }
    }

    public class RobotPlayer : PlayerEntity
    {
        public RobotPlayer()
        {
            character = Character.ROBOT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            base.SetEntityBoxes();
        }
    }

    public class SkatePlayer : PlayerEntity
    {
        public SkatePlayer()
        {
            character = Character.SKATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityBoxes()
        {
            base.SetEntityBoxes();
        }
    }

    public class BouncableEntity : HitableEntity
    {
        public void SetBallState(BallState ballState, HitstunState hitstunState)
        {
            ((BallData)entityData).ballState = ballState;
            hitableData.hitstunState = hitstunState;
        }
    }

    public class BallEntity : BouncableEntity
    {
        public BallData ballData => (BallData)entityData;
        public string ballSprite;
        public float standardScale;
        public int trailLength;
        public BallType ballType;
        public FPS deadDuration, wallStunDuration, pongWallStunDuration, cuffedWallStunDuration, soundBallSpeed, pongBallSpeed;
        public FPS wallGrindAcc, wallGrindSpeed, ceilingGrindSpeed, candyBallMaxSpeed, candyBallMinSpeed, pitchedBallMinSpeed;
        public FPS invisiballSpeed, kickflipBallMinSpeed, graffitiBallMinSpeed, snipeBallMinSpeed, shadowBallMinSpeed, cuffBallSpeed;
        public FPS cuffBallMaxSpeed, bubbleBallInSpeed, bubbleBallOutMinSpeed, bubbleBallOutMaxSpeed;

        public BallEntity()
        {
            entityData = new BallData();
            entityType = EntityType.BALL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityValues()
        {
        }

        /// <summary>
        /// The game's own visuals; this plug-in replaces them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityVisuals()
        {
        }

        /// <summary>The size in pixels of one frame of the ball's sprite.</summary>
        public static int GetFrameSize() => 128;

        public void AddBallTrail(int length)
        {
            trailLength = length;
        }

        public void AddExtraBallVisuals(float scale)
        {
        }

        /// <summary>
        /// The ball bounces back off the player.
        /// </summary>
        public void DeflectClashPlayer(PlayerEntity player, string boxName)
        {
            entityData.velocity = IVE.AJOCFFLIIIH(entityData.velocity, FPS.NKKIFJJEPOL(-1));
        }

        public void CreateDeadBallEffect()
        {
        }
    }

    public class ItemEntity : HitableEntity
    {
        [Flags]
        public enum ITEM_DAMAGE_TYPE
        {
            CHARGED = 1,
            SMASHED = 2
        }

        public ItemData itemData => (ItemData)entityData;
        public ItemType itemType;
        public FPS buntUpSpeed, duration, gravity, deacc, hitstunDuration;
        public ITEM_DAMAGE_TYPE canBeDamagedBy;
        public int fullHp;
        public bool rotateByHit, canHitPlayersInGeneral, isCorpse, noGravityIfHit;

        public ItemEntity()
        {
            entityData = new ItemData();
            entityType = EntityType.ITEM;
        }

        public void ResetChangingDataValues()
        {
            itemData.hp = fullHp;
        }
    }

    public class CorpseEntity : ItemEntity
    {
        /// <summary>
        /// The game's own values; this plug-in replaces them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEntityValues()
        {
        }

        /// <summary>
        /// The game's own fly speed on a hit; this plug-in replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFlySpeedOnHit(int charge)
        {
        }
    }
}
