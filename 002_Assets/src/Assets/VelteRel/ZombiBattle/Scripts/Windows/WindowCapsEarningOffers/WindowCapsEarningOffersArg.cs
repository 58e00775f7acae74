/*
 * Parameter for the caps offers window. Construction hides the main screen menu, and Close
 * restores it. Each offer callback takes a bool and acts only when it is true, showing a Tapjoy
 * video or offer wall or requesting a Fyber rewarded video or offer wall.
 */
using com.VelteRel;
using FyberPlugin;

public class WindowCapsEarningOffersArg : IParameter
{
    private readonly MainScreen _mainScreen;

    public WindowCapsEarningOffersArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }

    public void TapjoyVideo(bool isOk)
    {
        if (isOk)
        {
            Assets.VelteRel.ZombiBattle.Scripts.Utils.CommonAdvertsHelper.ShowTapsjoyVideoAd();
        }
    }

    public void TapjoyOfferwall(bool isOk)
    {
        if (isOk)
        {
            Assets.VelteRel.ZombiBattle.Scripts.Utils.CommonAdvertsHelper.ShowTapjoyOfferWall();
        }
    }

    public void FyberVideo(bool isOk)
    {
        if (isOk)
        {
            // A new requester is created for each call, and nothing here keeps a reference to it.
            RewardedVideoRequester.Create()
            .Request();
        }
    }

    public void FyberOfferwall(bool isOk)
    {
        if (isOk)
        {
            OfferWallRequester.Create()
               .Request();
        }
    }

    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }

}
