/*
 * Loads the plug-in through the stubs with a chosen settings file, then adds stations by prefab
 * name and reads their overcook flag.
 */
using System;
using System.IO;
using NoFoodBurn;
using UnityEngine;
using Xunit;

// One class: the settings and the patch are process-wide.
public class NoFoodBurnTests
{
    const string Cfg = "BepInEx/config/com.dormenia.nofoodburn.cfg";
    /// <summary>
    /// Paired with Keys by index; the last name stands for a station of no listed kind.
    /// </summary>
    static readonly string[] Stations = { "piece_cookingstation", "piece_cookingstation_iron", "piece_oven", "my_grill" };
    static readonly string[] Keys = { "WoodenCookingStation", "IronCookingStation", "StoneOven", "ModdedStations" };

    // As the loader does, with the given settings file (none when null).
    static void Load(string settings)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Cfg));
        // Deleted first, so a load sees only the given settings and not the file an earlier load
        // wrote.
        File.Delete(Cfg);
        if (settings != null)
            File.WriteAllText(Cfg, settings);
        new GameObject("BepInEx_Manager").AddComponent<NoFoodBurnPlugin>();
    }

    static bool CanOvercook(string prefab) => new GameObject(prefab + "(Clone)").AddComponent<CookingStation>().m_canOvercookItems;

    [Fact]
    public void LoadingLogsAndWritesTheFourSettingsWhenTheFileIsMissing()
    {
        var log = new StringWriter();
        // The stub logger writes to Console, so the log is read from here.
        Console.SetOut(log);
        Load(null);
        Assert.Contains("No Food Burn v1.1.1 loaded successfully!", log.ToString());
        var text = File.ReadAllText(Cfg);
        Assert.All(Keys, key => Assert.Contains($"{key} = True", text));
    }

    // Iron comes first: its name also holds "cookingstation".
    [Theory, InlineData(0), InlineData(1), InlineData(2), InlineData(3)]
    public void OnlyTheKindTurnedOffInTheSettingsFileStillBurns(int kind)
    {
        Load(null);
        Assert.All(Stations, station => Assert.False(CanOvercook(station)));
        // For kind 1 this writes IronCookingStation = false, so only piece_cookingstation_iron
        // should still overcook.
        Load($"[General]\n{Keys[kind]} = false\n");
        for (int i = 0; i < Stations.Length; i++)
            Assert.Equal(i == kind, CanOvercook(Stations[i]));
    }
}
