/*
 * Gives the shop window the game's purchase model and hides the main menu while the shop is open,
 * showing it again on Close; isSMSstore keeps the constructor flag, false by default.
 */
using com.VelteRel.IAP;
using UnityEngine;

public class WindowShopArg : IWindowShopArg
{
    MainScreen _mainScreen;
    public bool isSMSstore;

    public WindowShopArg(MainScreen mainScreen, bool isSms=false)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
        isSMSstore = isSms;
    }

    void OnProductListReceived()
    {
        Debug.Log("OnProductListReceived");
    }

    public PurchaseModel Purchase
    {
        get { return Game.Purchase; }
    }

    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }
}
