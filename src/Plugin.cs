/*
 * BepInEx entry point. On Awake the plugin logs a debug message, creates one Harmony instance and
 * applies each patch class in turn with PatchAll. PatchAll reads the Harmony attributes on that
 * class and installs its prefixes. A patch class left out of this list is not applied by this
 * method.
 */
using BepInEx;
using HarmonyLib;

namespace priberel
{
    /// <summary>
    /// BepInEx identifies the plugin by this GUID, and the same string is reused as the Harmony ID
    /// below.
    /// </summary>
    [BepInPlugin("us.talrotec.plugins.llb.priberel", "priberel Plug-In", "1.0.0.6")]
    public class Plugin : BaseUnityPlugin
    {
        void Awake()
        {
            this.Logger.LogDebug("Patching effects settings...");

            Harmony harmony = new Harmony("us.talrotec.plugins.llb.priberel");

            // PatchAll(Type) processes only the attributes of the class it is given, so each patch
            // class needs its own call.
            harmony.PatchAll(typeof(HandleHitboxHitPatch));

            harmony.PatchAll(typeof(PLAYERSetEntityAbilitiesPatch));

            harmony.PatchAll(typeof(DNAHandleHitsPatch));

            harmony.PatchAll(typeof(BALLSetEntityVisualsPatch)); // Default sprite

            harmony.PatchAll(typeof(SweepCollisionPatch));

            harmony.PatchAll(typeof(PLAYERSetEntityValuesPatch));

            harmony.PatchAll(typeof(SetFlySpeedOnHitPatch));

            harmony.PatchAll(typeof(SoundBlastPlayersInBoxPatch));

            harmony.PatchAll(typeof(CORPSESetEntityValuesPatch));

            harmony.PatchAll(typeof(BagSetFrontHitboxesAndParryBoxesPatch));
            harmony.PatchAll(typeof(BoomPlayerSetEntityBoxesPatch));
            harmony.PatchAll(typeof(BossPlayerSetEntityBoxesPatch));
            harmony.PatchAll(typeof(CandyPlayerSetEntityBoxesPatch));
            harmony.PatchAll(typeof(CopPlayerSetEntityBoxesPatch));
            harmony.PatchAll(typeof(CrocPlayerSetEntityBoxesPatch));
            harmony.PatchAll(typeof(ElectroPlayerSetEntityBoxesPatch));
            harmony.PatchAll(typeof(GrafSetFrontHitboxesAndParryBoxesPatch));
            harmony.PatchAll(typeof(KidPlayerSetEntityBoxesPatch));
            harmony.PatchAll(typeof(PongPlayerSetEntityBoxesPatch));
            harmony.PatchAll(typeof(RobotPlayerSetEntityBoxesPatch));
            harmony.PatchAll(typeof(SkatePlayerSetEntityBoxesPatch));

            harmony.PatchAll(typeof(CONSTRUCTORDownAirSwingAbilityPatch));
            harmony.PatchAll(typeof(CONSTRUCTOREatAbilityPatch));
            harmony.PatchAll(typeof(CONSTRUCTORTauntAbilityPatch));
        }
    }
}
