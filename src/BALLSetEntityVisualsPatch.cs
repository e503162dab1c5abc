/*
 * Replaces the ball's visual setup entirely. The prefix sets the layer, the sprite name, the
 * trail, the scale and the extra visuals, attaches a 2D sprite and a 3D model, and then returns
 * false so the game's own SetEntityVisuals never runs.
 */
using GameplayEntities;
using HarmonyLib;

namespace priberel
{
    class BALLSetEntityVisualsPatch
    {
        [HarmonyPatch(typeof(BallEntity))]
        [HarmonyPatch("SetEntityVisuals")]
        [HarmonyPrefix]
        public static bool SetEntityVisuals_Prefix(BallEntity __instance)
        {
            __instance.entityLayer = (Layer)5;
            // ballSprite is assigned before the next call because that call reads it as the sprite
            // name.
            __instance.ballSprite = "ball";
            ((VisualEntity)__instance).SetVisualSprite("main2D", __instance.ballSprite, BGHNEHPFHGC.MAX, true, false, BallEntity.GetFrameSize(), JKMAAHELEMF.GCPFGINDGEM(), 0f, false, 1f, (Layer)5, default(UnityEngine.Color32));
            __instance.AddBallTrail(90);
            __instance.standardScale = 1f;
            __instance.AddExtraBallVisuals(1f);
            ((VisualEntity)__instance).SetVisualModel("main", AOOJOMIECLD.EGOPOAJDFAJ("ball", new string[]
            {
                "ballMat",
                "multiballMat"
            }, 1f, 0, FKBHNEMDBMK.AMGOLHNCMEE), false, true);
            ((VisualEntity)__instance).GetVisual("main").flipMode = 0;
            return false;
        }
    }
}
