// Stand-in for the game's match: the world with its stage and entities, the player slots, the match
// settings and score, the AI, the camera and the model loader (the game is not on these machines).
// Scrambled names are the game's own, as src/ spells them.
using System;
using System.Collections.Generic;
using GameplayEntities;
using LLHandlers;
using FPS = HHBCPNCDNDH;
using IVE = IBGCBLLKIHA;

/// <summary>
/// The world of one match. A new World is the current one, with new match settings and score.
/// </summary>
public class World
{
    public static World instance;

    public static readonly FPS FPIXEL_SIZE = FPS.NKKIFJJEPOL(0.01m);
    public static readonly FPS FPIXEL60_SIZE = FPS.AJOCFFLIIIH(FPIXEL_SIZE, FPS.NKKIFJJEPOL(60));
    public static readonly FPS FDELTA_TIME = FPS.FCGOICMIBEA(FPS.GNIKMEGGCEP, FPS.NKKIFJJEPOL(60));
    public const int NO_ENTITY_ID = -1;

    /// <summary>The stage: 1000 by 600 pixels, its floor at 0.</summary>
    public JEPKNLONCHD stage = new JEPKNLONCHD(IVE.AJOCFFLIIIH(new IVE(0, 300), FPIXEL_SIZE), IVE.AJOCFFLIIIH(new IVE(1000, 600), FPIXEL_SIZE));
    public PlayerHandler playerHandler = new PlayerHandler();
    Dictionary<int, Entity> entities = new Dictionary<int, Entity>();
    int nextEntityID;

    public World()
    {
        instance = this;
        JOMBNFKIHIC.GIGAKBJGFDI = new JOMBNFKIHIC();
        NCMFHODLNAJ.GIGAKBJGFDI = new NCMFHODLNAJ();
    }

    public Entity GetEntity(int entityID) => entities.TryGetValue(entityID, out Entity entity) ? entity : null;

    /// <summary>
    /// Puts the entity into the world, a player into the next player slot, and sets it up the way
    /// the game does: values before abilities, since the ability constructors read the durations.
    /// </summary>
    public T AddEntity<T>(T entity) where T : Entity
    {
        entity.entityID = nextEntityID++;
        entities[entity.entityID] = entity;
        if (entity is PlayerEntity playerEntity)
        {
            playerEntity.playerIndex = playerHandler.players.Count;
            playerEntity.player = new ALDOKEMAOMB { entity = playerEntity };
            playerHandler.players.Add(playerEntity.player);
        }
        entity.SetEntityValues();
        entity.SetEntityBoxes();
        entity.SetEntityAbilities();
        entity.SetEntityVisuals();
        return entity;
    }
}

/// <summary>
/// A player slot of the match: its entity and, for a computer player, its AI.
/// </summary>
public class ALDOKEMAOMB
{
    public PlayerEntity entity;
    public DCKIMOBPGBF ai;

    /// <summary>Runs the action on every slot's player entity.</summary>
    public static void ICOCPAFKCCE(Action<PlayerEntity> action)
    {
        foreach (ALDOKEMAOMB player in World.instance.playerHandler.players)
        {
            action(player.entity);
        }
    }

    /// <summary>Whether an AI plays this slot.</summary>
    public bool GDFJKGJCICD() => ai != null;
}

/// <summary>
/// The match settings.
/// </summary>
public class JOMBNFKIHIC
{
    public static JOMBNFKIHIC GIGAKBJGFDI = new JOMBNFKIHIC();

    public GameMode PNJOKAICMNN;
    public int ballSpeed;

    /// <summary>The ball speed setting.</summary>
    public int OEJNIMMDLEA() => ballSpeed;
}

/// <summary>
/// The match score.
/// </summary>
public class NCMFHODLNAJ
{
    public static NCMFHODLNAJ GIGAKBJGFDI = new NCMFHODLNAJ();

    public int[] points = new int[(int)BGHNEHPFHGC.MAX];

    /// <summary>Gives the team a point; playerIndex is the player who caused it.</summary>
    public void NDIODLNFCHC(BGHNEHPFHGC team, int playerIndex)
    {
        points[(int)team]++;
    }
}

/// <summary>
/// The base of a computer player.
/// </summary>
public class LEFLNFCKGJC
{
    public BallEntity ball;

    /// <summary>Tells the AI that its player hit this ball.</summary>
    public void DDHBGKCDHFP(BallEntity ballEntity)
    {
        ball = ballEntity;
    }
}

/// <summary>
/// A computer player.
/// </summary>
public class DCKIMOBPGBF : LEFLNFCKGJC
{
}

/// <summary>
/// A 3D model with its materials.
/// </summary>
public class AOOJOMIECLD
{
    public string name;
    public string[] materials;

    public static AOOJOMIECLD EGOPOAJDFAJ(string name, string[] materials, float scale, int variant, FKBHNEMDBMK mode)
    {
        return new AOOJOMIECLD { name = name, materials = materials };
    }
}

public enum FKBHNEMDBMK
{
    AMGOLHNCMEE
}

/// <summary>
/// The teams; MAX is their count.
/// </summary>
public enum BGHNEHPFHGC
{
    RED,
    BLUE,
    MAX
}

public class DebugSettings
{
    public static DebugSettings instance = new DebugSettings();

    public bool testAirAttacksOnGround;
}

/// <summary>
/// The camera only draws: its shake does nothing here.
/// </summary>
public class GameCamera
{
    public static GameCamera instance = new GameCamera();

    public void StartShake(FPS duration, FPS strength)
    {
    }
}
