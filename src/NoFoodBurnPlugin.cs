/*
 * Registers a BepInEx plugin that binds four on/off settings at startup and then applies every
 * Harmony patch in the assembly. The patch runs after each CookingStation's Awake, sorts the
 * station into a category by its lowercased GameObject name, and clears m_canOvercookItems only
 * when that category's setting is on. The settings are bound before PatchAll, so the static
 * entries are filled before any patched Awake reads them.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace NoFoodBurn
{
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    public class NoFoodBurnPlugin : BaseUnityPlugin
    {
        public const string PluginGUID = "com.dormenia.nofoodburn";
        public const string PluginName = "No Food Burn";
        public const string PluginVersion = "1.1.1";

        /// <summary>
        /// Harmony instance keyed by the plugin GUID, used once in Awake to apply the patches.
        /// </summary>
        private readonly Harmony harmony = new Harmony(PluginGUID);

        // ── Config Entries ────────────────────────────────────────────────────
        public static ConfigEntry<bool> EnableWoodenStation;
        public static ConfigEntry<bool> EnableIronStation;
        public static ConfigEntry<bool> EnableStoneOven;
        /// <summary>
        /// Fallback switch for any station whose name matches none of the three named checks.
        /// </summary>
        public static ConfigEntry<bool> EnableModdedStations;

        private void Awake()
        {
            // ── Bind / Load Config ─────────────────────────────────────────────
            EnableWoodenStation = Config.Bind(
                "General",
                "WoodenCookingStation",
                true,
                "Enable anti-burn for the standard wooden cooking station.");

            // Each Bind reads the value from the plugin's config file, or creates the entry with a
            // default of true, so every category is protected until the user turns it off.
            EnableIronStation = Config.Bind(
                "General",
                "IronCookingStation",
                true,
                "Enable anti-burn for the upgraded iron hanging cooking station.");

            EnableStoneOven = Config.Bind(
                "General",
                "StoneOven",
                true,
                "Enable anti-burn for the stone oven.");

            EnableModdedStations = Config.Bind(
                "General",
                "ModdedStations",
                true,
                "Enable anti-burn for any custom cooking stations added by other mods.");

            // ── Apply Harmony Patches ──────────────────────────────────────────
            harmony.PatchAll();
            Logger.LogInfo($"{PluginName} v{PluginVersion} loaded successfully!");
        }
    }

    // ── Patch: Disable Burning on all Cooking Stations ───────────────────────
    // Targeting CookingStation.Awake allows us to read the prefab name to
    // decide if we should apply the change.

    [HarmonyPatch(typeof(CookingStation), "Awake")]
    public static class CookingStation_Awake_Patch
    {
        [HarmonyPostfix]
        public static void Postfix(CookingStation __instance)
        {
            // Guard so the name lookup below never runs on a missing instance.
            if (__instance == null)
                return;

            // Lowercasing makes the Contains checks below ignore case.
            string prefabName = __instance.gameObject.name.ToLower();

            // Check Iron Station (Prefab: CookingStation_iron)
            if (prefabName.Contains("cookingstation_iron") || prefabName.Contains("hanging"))
            {
                if (!NoFoodBurnPlugin.EnableIronStation.Value)
                    return;
            }
            // Check Wooden Station (Prefab: piece_cookingstation)
            else if (prefabName.Contains("cookingstation"))
            {
                // Reached only when the iron test failed, so "piece_cookingstation" lands here
                // while "cookingstation_iron" never does.
                if (!NoFoodBurnPlugin.EnableWoodenStation.Value)
                    return;
            }
            // Check Stone Oven (Prefab: piece_oven)
            else if (prefabName.Contains("oven"))
            {
                // Catches names containing "oven" but neither "cookingstation" nor "hanging".
                if (!NoFoodBurnPlugin.EnableStoneOven.Value)
                    return;
            }
            // Check Modded/Custom Stations
            else
            {
                // Any other name, such as a station from another mod, follows the modded switch.
                if (!NoFoodBurnPlugin.EnableModdedStations.Value)
                    return;
            }

            // If we didn't return early, the config for this station is Enabled
            __instance.m_canOvercookItems = false;
        }
    }
}
