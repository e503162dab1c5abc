// Stand-in for the game's handlers (the game is not on these machines): input actions, item types,
// powerups, ball states and game modes, the player handler, effects and the AI handler.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GameplayEntities;
using FPS = HHBCPNCDNDH;
using IVE = IBGCBLLKIHA;

namespace LLHandlers
{
    public static class InputAction
    {
        public const int NONE = 0;
        public const int SWING = 1;
        public const int TAUNT = 2;
        public const int DOWN = 3;
    }

    public enum ItemType
    {
        NONE,
        BALL
    }

    public enum Powerup
    {
        NONE,
        SHIELD,
        GHOST,
        MULTIBALL,
        RANDOMIZED
    }

    public enum PowerupPhase
    {
        NONE,
        DURING
    }

    public enum BallState
    {
        NONE,
        PRE_ROCKET,
        CIRCLING_GROUND,
        DEAD
    }

    public enum GameMode
    {
        NONE,
        VOLLEYBALL
    }

    public enum Sfx
    {
        GET_UP_GRAB_BLAZE,
        VOLLEYBALL_COMBO_BAD
    }

    public class PlayerHandler
    {
        public List<ALDOKEMAOMB> players = new List<ALDOKEMAOMB>();

        public PlayerEntity GetPlayerEntity(int playerIndex) => players[playerIndex].entity;

        /// <summary>
        /// The game's own sound blast; this plug-in replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SoundBlastPlayersInBox(JEPKNLONCHD box, IVE dir, FPS speed, PlayerEntity exceptPlayer)
        {
        }
    }

    /// <summary>
    /// Effects only draw: they do nothing here.
    /// </summary>
    public class EffectHandler
    {
        public static EffectHandler instance = new EffectHandler();

        public void CreateGetUpBlazeEffect(IVE position, BGHNEHPFHGC team)
        {
        }

        public void CreateHitBallBehindEffect(IVE position)
        {
        }
    }

    public class AIHandler
    {
        public static AIHandler instance = new AIHandler();

        public DCKIMOBPGBF GetAI(int playerIndex) => World.instance.playerHandler.players[playerIndex].ai;
    }
}
