// Stand-in for the game's abilities (the game is not on these machines): the ability base with its
// states, and the abilities that src/ patches or names. A constructor that a patch replaces is the
// game's own and is never inlined; since a skipping prefix also skips field initialisers, Init,
// AddState and AddSingleState rely on none.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GameplayEntities;
using LLHandlers;
using FPS = HHBCPNCDNDH;
using IVE = IBGCBLLKIHA;

namespace Abilities
{
    public enum AbilityGroundType
    {
        GROUND,
        AIR,
        BOTH,
        ONLY_AIR,
        ON_GROUND,
        ALL
    }

    public class AbilityState
    {
        public const string NO_ABILITYSTATE = "";
        public const int NO_DURATION = -1;

        public PlayerState playerState;
        public string name;
        public string nextState;
        public string anim;
        public FPS duration;
        public List<string> hitboxes;
        public AbilityGroundType groundType;
        public AbilityGroundType moveableOn;
        public bool castShadowForBag = true;
        public bool canBufferSpecial;
        public bool canHitItems = true;
        public bool hitboxesOffAfterHitSomething;
        public bool blinkColorOutline;
        public bool noAim;

        public AbilityState(string name, string anim, FPS duration, string hitbox, AbilityGroundType groundType)
            : this(name, anim, duration, hitbox == string.Empty ? new List<string>() : new List<string> { hitbox }, groundType)
        {
        }

        public AbilityState(string name, string anim, FPS duration, List<string> hitboxes, AbilityGroundType groundType)
            : this(PlayerState.NONE, name, NO_ABILITYSTATE, anim, duration, hitboxes, groundType)
        {
        }

        public AbilityState(PlayerState playerState, string name, string nextState, string anim, List<string> hitboxes, AbilityGroundType groundType)
            : this(playerState, name, nextState, anim, FPS.NKKIFJJEPOL(NO_DURATION), hitboxes, groundType)
        {
        }

        public AbilityState(PlayerState playerState, string name, string nextState, string anim, FPS duration, List<string> hitboxes, AbilityGroundType groundType)
        {
            this.playerState = playerState;
            this.name = name;
            this.nextState = nextState;
            this.anim = anim;
            this.duration = duration;
            this.hitboxes = hitboxes;
            this.groundType = groundType;
        }
    }

    public class Ability
    {
        public AbilityEntity entity;
        public AbilityGroundType activateOnGroundType;
        public int directionalInput;
        public bool activatedByHand;
        public bool isSwingingTypeAbility;
        public Dictionary<string, AbilityState> states;
        AbilityState lastTimedState;

        public AbilityData data => entity.abilityData;

        public void Init(string name, AbilityEntity abilityEntity, int inputAction, AbilityGroundType groundType, int directionalInput, bool hold, PlayerState playerState)
        {
            entity = abilityEntity;
            activateOnGroundType = groundType;
            this.directionalInput = directionalInput;
            states = new Dictionary<string, AbilityState>();
        }

        /// <summary>
        /// Adds a state to the timed chain: the state added before it goes on to this one.
        /// </summary>
        public AbilityState AddState(AbilityState state)
        {
            if (lastTimedState != null)
            {
                lastTimedState.nextState = state.name;
            }
            lastTimedState = state;
            return AddSingleState(state);
        }

        /// <summary>
        /// Adds a state outside the timed chain; the entity knows it by name too.
        /// </summary>
        public AbilityState AddSingleState(AbilityState state)
        {
            states[state.name] = state;
            entity.abilityStates[state.name] = state;
            return state;
        }

        public FPS framesDuration60fps(int frames) => entity.framesDuration60fps(frames);

        public void SetSettingsForSpecialMove(string specialName)
        {
        }

        public virtual bool CheckActivation(bool newPress = true) => newPress;

        public virtual void SetAbilityState(string state)
        {
            entity.SetAbilityState(state);
        }
    }

    public class DownAirSwingAbility : Ability
    {
        public IVE swishOffset;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownAirSwingAbility(AbilityEntity abilityEntity)
        {
            Init("downAirSwing", abilityEntity, InputAction.SWING, AbilityGroundType.AIR, InputAction.DOWN, false, PlayerState.GROUNDED);
        }
    }

    public class TauntAbility : Ability
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TauntAbility(AbilityEntity abilityEntity)
        {
            Init("taunt", abilityEntity, InputAction.TAUNT, AbilityGroundType.GROUND, int.MaxValue, false, PlayerState.TAUNT);
        }
    }

    public class EatAbility : Ability
    {
        public FPS eatDuration;
        public FPS spitWindUpDuration;
        public FPS spitDuration;
        public FPS spitOutDuration;
        public IVE ballSpitOffset;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EatAbility(AbilityEntity abilityEntity)
        {
            Init("eat", abilityEntity, InputAction.SWING, AbilityGroundType.BOTH, int.MaxValue, false, PlayerState.TAUNT);
        }
    }

    public class ShadowAbility : Ability
    {
        public FPS shadowHitstunDuration;

        public ShadowAbility(AbilityEntity abilityEntity)
        {
            Init("shadow", abilityEntity, InputAction.SWING, AbilityGroundType.BOTH, InputAction.NONE, false, PlayerState.ATTACKING);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CheckActivation(bool newPress = true) => base.CheckActivation(newPress);

        /// <summary>
        /// The game's own hits of the special; this plug-in replaces them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HandleHits()
        {
        }
    }

    public class PongAbility : Ability
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CheckActivation(bool newPress = true) => base.CheckActivation(newPress);
    }

    public class GetUpGrabAbility : Ability
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetAbilityState(string state)
        {
            base.SetAbilityState(state);
        }
    }
}
