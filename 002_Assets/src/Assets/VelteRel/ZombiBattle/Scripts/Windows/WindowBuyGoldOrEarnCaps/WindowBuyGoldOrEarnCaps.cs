/*
 * Window that offers ways to get currency. Awake shows the caps panel and hides the store panel.
 * Each button hides the window and then calls the matching action on its parameter, and it does
 * nothing when no parameter is set. The override of Hide makes every close run the parameter's
 * Close first.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using UnityEngine;
public class WindowBuyGoldOrEarnCaps : NGUIWindow {

    public GameObject caps;
    public GameObject vtStore;

    public WindowBuyGoldOrEarnCapsArg Parameter
    {
        set { ((HasParameter)this).Parameter = value; }
        get
        {
            return (WindowBuyGoldOrEarnCapsArg)((HasParameter)this).Parameter;
        }

    }


    private void Awake()
    {
        caps.SetActive(true);
        vtStore.SetActive(false);
    }


    public void EarnCaps() {
        // The Unity Ads video is shown even when no parameter is set.
        CommonAdvertsHelper.ShowUnityAdsVideoAd();
        if (Parameter != null)
        {
            // Hiding first runs Close, which shows the menu again, and then the next window's
            // argument can hide it, as WindowCapsEarningOffersArg does in its constructor.
            Hide();
            Parameter.EarnCaps();
        }
        
    }

    public void BuyGold()
    {
        if (Parameter != null)
        {   
            Hide();
            Parameter.BuyGold();
        }
        
    }

    public void BuySms()
    {
        if (Parameter != null)
        {
            
            Hide();
            Parameter.OpenSms();
        }
        
    }

    public void OpenGift()
    {
        if (Parameter != null)
        {
            Hide();

            Parameter.OpenGift();
        }
    }


    public override void Hide()
    {
        if (Parameter != null)
        {
            Parameter.Close();
        }
        base.Hide();
    }
}
