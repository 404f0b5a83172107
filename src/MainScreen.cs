/*
 * Works the same way as GUIManager: Awake stores the last instance statically, and UpdateGUI
 * writes Game.noOfCoinsLeft into coinsText, which must be assigned first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScreen : MonoBehaviour {

    internal static MainScreen instance;
    public Text coinsText;

    void Awake() {
        instance = this;
    }

    internal void UpdateGUI() {
        coinsText.text = Game.noOfCoinsLeft.ToString();
    }
}
