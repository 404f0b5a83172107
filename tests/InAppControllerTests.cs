/*
 * The tests drive InAppController purchases and check the coins, the saved prefs and the on-screen
 * labels by reading Debug.Log lines captured from Console. Static game state carries over between
 * tests, so the expected values are computed from the current totals.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the tests share static state.
public class InAppControllerTests : IDisposable
{
    readonly StringWriter log = new();
    /// <summary>
    /// Each test redirects Console to its own writer, which Logged polls for up to five seconds; a
    /// timeout gives false and fails the assert.
    /// </summary>
    public InAppControllerTests() => Console.SetOut(log);
    public void Dispose() => Game.isReadyForAppStore = true;

    // Console.Out locks on itself.
    bool Logged(string line) => SpinWait.SpinUntil(() => { lock (Console.Out) return log.ToString().Contains(line); }, 5000);

    /// <summary>
    /// The saved flag is cleared before AddComponent runs the controller's Awake and Start, so that
    /// startup sees the reset value.
    /// </summary>
    static InAppController DevelopmentBuild()
    {
        Game.isReadyForAppStore = false;
        PlayerPrefs.SetInt("Has Done IAP", 0);
        return new GameObject().AddComponent<InAppController>();
    }

    [Fact]
    public void CoinPackOnMainMenu()
    {
        Application.loadedLevelName = "Main Menu";
        var screen = new GameObject().AddComponent<MainScreen>();
        screen.coinsText = new Text();
        // For example, 120 coins before the purchase gives 80120 after coin pack 3.
        var coins = Game.noOfCoinsLeft + 80000;
        DevelopmentBuild().PurchaseProduct(InAppController.coinPack3IAPIdentifier);
        Assert.True(Logged(InAppController.coinPack3IAPIdentifier + " Successful"));
        Assert.Equal(coins, PlayerPrefs.GetInt("Coins Left", 0));
        Assert.Equal(coins.ToString(), screen.coinsText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Has Done IAP", 0));
    }

    [Fact]
    public void UnlockAllThemesInGame()
    {
        Application.loadedLevelName = "Game";
        var screen = new GameObject().AddComponent<GUIManager>();
        screen.coinsText = new Text();
        DevelopmentBuild().PurchaseProduct(InAppController.unlockAllThemeIdentifier);
        Assert.True(Logged("reloaded"));
        Assert.Equal(1, PlayerPrefs.GetInt("All Themes Unlocked", 0));
        Assert.Equal(Game.noOfCoinsLeft.ToString(), screen.coinsText.text);
        // After clearing the static flag, the test expects a new controller's startup to restore
        // it to 1 from the saved prefs.
        InAppController.hasDoneIap = 0;
        new GameObject().AddComponent<InAppController>();
        Assert.Equal(1, InAppController.hasDoneIap);
    }

    [Fact]
    public void StoreRefusesUnpaid()
    {
        // isReadyForAppStore is true here because Dispose restored it, so the refusal message is
        // expected and the coins stay unchanged.
        var coins = Game.noOfCoinsLeft;
        new GameObject().AddComponent<InAppController>().PurchaseProduct(InAppController.coinPack1IAPIdentifier);
        Assert.Contains("unpaid, no store reached for " + InAppController.coinPack1IAPIdentifier, log.ToString());
        Assert.Equal(coins, Game.noOfCoinsLeft);
    }
}
