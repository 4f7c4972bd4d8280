// Does the loader's and the game's part: loads the plug-in, then spawns a station for each argument.
using NoFoodBurn;
using UnityEngine;

new GameObject("BepInEx_Manager").AddComponent<NoFoodBurnPlugin>();
foreach (var name in args)
{
    var station = new GameObject(name + "(Clone)").AddComponent<CookingStation>();
    System.Console.WriteLine($"{station.gameObject.name}: m_canOvercookItems = {station.m_canOvercookItems}");
}
