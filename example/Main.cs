// The host's part for the main menu, then a purchase of each identifier given.
using UnityEngine;
using UnityEngine.UI;

Application.loadedLevelName = "Main Menu";
var scene = new GameObject();
scene.AddComponent<MainScreen>().coinsText = new Text();
var controller = scene.AddComponent<InAppController>();
foreach (var productIdentifier in args)
    controller.PurchaseProduct(productIdentifier);
Debug.Log("Coins left: " + Game.noOfCoinsLeft);
