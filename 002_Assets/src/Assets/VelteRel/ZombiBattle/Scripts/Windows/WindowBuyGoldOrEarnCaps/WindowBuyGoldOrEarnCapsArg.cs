/*
 * Parameter for the buy gold or earn caps window. Construction hides the main screen menu, and
 * Close shows it again. BuyGold and OpenSms both open WindowShop at the second level and differ
 * only in the bool they pass, while EarnCaps opens the caps offers window and OpenGift does
 * nothing.
 */
using FyberPlugin;

public class WindowBuyGoldOrEarnCapsArg : IParameter{
    private readonly MainScreen _mainScreen;

    public WindowBuyGoldOrEarnCapsArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }

    public void BuyGold()
    {
        WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(_mainScreen, false), WindowsManager.WindowOrder.SecondLevel);
    }

    public void EarnCaps()
    {
        WindowsManager.ShowWindow<WindowCapsEarningOffers>(new WindowCapsEarningOffersArg(_mainScreen), WindowsManager.WindowOrder.SecondLevel);
    }

    public void OpenSms()
    {
        WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(_mainScreen, true), WindowsManager.WindowOrder.SecondLevel);
    }

    public void OpenGift()
    {
    }

    public void Close(){
        _mainScreen.ShowMenu(true);
    }

}
