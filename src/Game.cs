/*
 * Game holds the coin and theme-unlock state in static fields. SaveGameSettings copies both into
 * PlayerPrefs under fixed keys and overwrites earlier values.
 */
using UnityEngine;

public class Game {

    public static bool isReadyForAppStore = true;
    public static int isAllThemeUnlocked;
    public static int noOfCoinsLeft;

    public static void SaveGameSettings() {
        PlayerPrefs.SetInt("Coins Left", noOfCoinsLeft);
        PlayerPrefs.SetInt("All Themes Unlocked", isAllThemeUnlocked);
    }
}
