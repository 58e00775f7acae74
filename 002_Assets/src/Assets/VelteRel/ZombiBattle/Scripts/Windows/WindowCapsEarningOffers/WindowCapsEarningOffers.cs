/*
 * Caps earning offers window. Start hides every Tapjoy button and shows every Fyber button. When a
 * parameter is set, each offer button passes the parameter's matching callback to
 * Game.Account.CheckAds along with the network name. The callback's bool decides whether the offer
 * opens. Hide runs the parameter's Close before the base hide.
 */
using System;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using FyberPlugin;
using UnityEngine;
using Object = UnityEngine.Object;

public class WindowCapsEarningOffers : NGUIWindow
{
    /// <summary>
    /// Both arrays default to empty, so Start loops over nothing when no buttons are assigned in
    /// the inspector.
    /// </summary>
    public GameObject[] TapJoyBtns = new GameObject[0];
    public GameObject[] FyberBtns = new GameObject[0];

    private void Start()
    {
       
        for (int i = 0; i < TapJoyBtns.Length; i++)
        {
            TapJoyBtns[i].SetActive(false);
        }

        for (int i = 0; i < FyberBtns.Length; i++)
        {
            FyberBtns[i].SetActive(true);
        }
    }

    #region Parameter
    public WindowCapsEarningOffersArg Parameter
    {
        set { ((HasParameter)this).Parameter = value; }
        get { return (WindowCapsEarningOffersArg)((HasParameter)this).Parameter; }
    }

    #endregion Parameter


    public void TapjoyVideo() {
	    if (Parameter != null) {
		    Game.Account.CheckAds(Parameter.TapjoyVideo, "tapjoy");
	    }      
    }

    public void TapjoyOfferwall() {
	    if (Parameter != null) {
		    Game.Account.CheckAds(Parameter.TapjoyOfferwall, "tapjoy");
	    }     
    }

    public void FyberVideo() {
		if (Parameter != null) {
			Game.Account.CheckAds(Parameter.FyberVideo, "fyber");
		}     
    }

    public void FyberOfferwall() {
		if (Parameter != null) {
			Game.Account.CheckAds(Parameter.FyberOfferwall, "fyber");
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
