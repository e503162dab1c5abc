/*
 * Checks that starting the plug-in registers exactly the listed patch classes as Harmony prefixes.
 * Game.NewWorld is called before the patches are read. The prefixes of every patched method are
 * then gathered and kept only where their owner is the plug-in's Harmony id. Their declaring class
 * names are compared with the list after both are sorted, so order doesn't matter, but a missing,
 * extra or repeated class fails.
 */
using System.Linq;
using HarmonyLib;
using Xunit;

namespace priberel.Tests
{
    public class StartTests
    {
        [Fact]
        public void Awake_PatchesWithEveryListedClassOnly()
        {
            Game.NewWorld();
            string[] listed =
            {
                "HandleHitboxHitPatch", "PLAYERSetEntityAbilitiesPatch", "DNAHandleHitsPatch", "BALLSetEntityVisualsPatch",
                "SweepCollisionPatch", "PLAYERSetEntityValuesPatch", "SetFlySpeedOnHitPatch", "SoundBlastPlayersInBoxPatch",
                "CORPSESetEntityValuesPatch", "BagSetFrontHitboxesAndParryBoxesPatch", "BoomPlayerSetEntityBoxesPatch",
                "BossPlayerSetEntityBoxesPatch", "CandyPlayerSetEntityBoxesPatch", "CopPlayerSetEntityBoxesPatch",
                "CrocPlayerSetEntityBoxesPatch", "ElectroPlayerSetEntityBoxesPatch", "GrafSetFrontHitboxesAndParryBoxesPatch",
                "KidPlayerSetEntityBoxesPatch", "PongPlayerSetEntityBoxesPatch", "RobotPlayerSetEntityBoxesPatch",
                "SkatePlayerSetEntityBoxesPatch", "CONSTRUCTORDownAirSwingAbilityPatch", "CONSTRUCTOREatAbilityPatch",
                "CONSTRUCTORTauntAbilityPatch"
            };

            // A class whose prefix patches two methods shows up twice here, so the match fails.
            var prefixes = Harmony.GetAllPatchedMethods().SelectMany(method => Harmony.GetPatchInfo(method).Prefixes)
                .Where(prefix => prefix.owner == "us.talrotec.plugins.llb.priberel")
                .Select(prefix => prefix.PatchMethod.DeclaringType.Name);

            // Sorting both sides ignores order while still counting duplicates.
            Assert.Equal(listed.OrderBy(name => name), prefixes.OrderBy(name => name));
        }
    }
}
