using System;
using System.Reflection;
using HarmonyLib;
using priberel;
using Xunit;

// Every test shares the one patched process and the current World.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace priberel.Tests
{
    /// <summary>
    /// Starts the plug-in once per test process, as the loader and the engine do, since a second
    /// Awake would apply every prefix twice.
    /// </summary>
    static class Game
    {
        static readonly Lazy<Plugin> plugin = new Lazy<Plugin>(() =>
        {
            Plugin started = new Plugin();
            typeof(Plugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(started, null);
            return started;
        });

        public static World NewWorld()
        {
            _ = plugin.Value;
            return new World();
        }

        /// <summary>
        /// Applies a patch class that Awake does not list for one run only, under an owner of its own.
        /// </summary>
        public static void WithPatch(string patchClass, Action run)
        {
            Harmony harmony = new Harmony("priberel.tests." + patchClass);
            harmony.PatchAll(typeof(Plugin).Assembly.GetType("priberel." + patchClass));
            try
            {
                run();
            }
            finally
            {
                harmony.UnpatchAll(harmony.Id);
            }
        }

        public static IBGCBLLKIHA PixelsPerFrame(int x, int y) => IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(x, y), World.FPIXEL60_SIZE);

        public static IBGCBLLKIHA Pixels(decimal x, decimal y) => IBGCBLLKIHA.AJOCFFLIIIH(new IBGCBLLKIHA(HHBCPNCDNDH.NKKIFJJEPOL(x), HHBCPNCDNDH.NKKIFJJEPOL(y)), World.FPIXEL_SIZE);
    }
}
