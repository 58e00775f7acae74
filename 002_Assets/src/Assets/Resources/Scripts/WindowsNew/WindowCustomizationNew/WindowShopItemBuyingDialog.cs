/*
 * Shows a purchase dialog for one customization item and passes the player's choice to its
 * argument object. When the window is enabled, it fills the icon, the localized title and four
 * price labels from the argument, and sets the main font on the text labels. Each button method
 * calls the matching argument method and then hides the window. Hide lets the argument close first
 * whenever one is set.
 */
using com.VelteRel.Account.Web.CustomizationShop;

using UnityEngine;

// ReSharper disable once CheckNamespace
public class WindowShopItemBuyingDialog : NGUIWindow
{
    public UISprite Icon;
    public UILabel Title;
    public UILabel Price1DaySilverLabel;
    public UILabel Price7DaySilverLabel;
    public UILabel Price7DayGoldLabel;
    public UILabel PriceForeverGoldLabel;

    /// <summary>
    /// Typed view of the parameter stored through HasParameter. A parameter of another type makes
    /// the cast throw, while null passes through.
    /// </summary>
    public WindowShopItemBuyingDialogArg Parameter
    {
        get
        {
            return (WindowShopItemBuyingDialogArg)((HasParameter)this).Parameter;
        }
        set
        {
            ((HasParameter)this).Parameter = value;
        }
    }

    public void Buy1DaySilver()
    {
        Parameter.Buy1DaySilver();
        Hide();
    }

    public void Buy7DaySilver()
    {
        Parameter.Buy7DaySilver();
        Hide();
    }

    public void Buy7DayGold()
    {
        Parameter.Buy7DayGold();
        Hide();
    }

    public void BuyForeverGold()
    {
        Parameter.BuyForeverGold();
        Hide();
    }

    public void Cancel()
    {
        Parameter.Cancel();
        Hide();
    }
    private void OnEnable()
    {
        base.OnEnable();

        // Without an argument there is nothing to show, so the labels keep their previous
        // contents.
        if (Parameter == null)
        {
            Debug.Log("Parameter == null in WindowShopItemBuyingDialog");
            return;
        }

        // The enum name of the item id serves as both the sprite name and the localization key.
        Icon.spriteName = Parameter.ItemId.ToString();
        Title.text = LocalizationManager.Text(Parameter.ItemId.ToString());
        Price1DaySilverLabel.text = Parameter.Price1DaySilverLabel.ToString();
        Price7DaySilverLabel.text = Parameter.Price7DaySilverLabel.ToString();
        Price7DayGoldLabel.text = Parameter.Price7DayGoldLabel.ToString();
        PriceForeverGoldLabel.text = Parameter.PriceForeverGoldLabel.ToString();

        Title.trueTypeFont = LocalizationManager.FontMain;
        Price1DaySilverLabel.trueTypeFont = LocalizationManager.FontMain;
        Price7DaySilverLabel.trueTypeFont = LocalizationManager.FontMain;
        Price7DayGoldLabel.trueTypeFont = LocalizationManager.FontMain;
        PriceForeverGoldLabel.trueTypeFont = LocalizationManager.FontMain;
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
