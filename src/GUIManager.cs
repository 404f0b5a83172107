/*
 * Awake stores the last instance in a static field; UpdateGUI writes Game.noOfCoinsLeft into
 * coinsText, which must be assigned first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour {

    internal static GUIManager instance;
    public Text coinsText;

    void Awake() {
        instance = this;
    }

    internal void UpdateGUI() {
        coinsText.text = Game.noOfCoinsLeft.ToString();
    }
}
