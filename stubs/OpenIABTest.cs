// Plain stand-in for the store plug-in's bridge (billing is not rebuilt): refuses every purchase as unpaid.
public class OpenIABTest
{
    internal static readonly OpenIABTest instance = new OpenIABTest();

    public void PurchaseProduct(string productIdentifier) =>
        InAppController.instance.OnPurchaseFailed("unpaid, no store reached for " + productIdentifier);
}
