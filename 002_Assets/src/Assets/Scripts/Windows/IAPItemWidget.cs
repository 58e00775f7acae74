/*
 * Shop item widget that forwards Buy to its IIAPItemWidgetArg and fills its labels from that
 * argument in ReadParameter. Each frame it enables the buy button from the argument's IsAvailable.
 */
using com.VelteRel.IAP;
using com.VelteRel.IAP.Data;
using JetBrains.Annotations;
using UnityEngine;

public class IAPItemWidget : HasParameter
{
    public UILabel TitleLabel;
    public UIButton BuyButton;
    public UILabel ButtonLabel;
    public GameObject PriceIcon;

    public string ProductID;

    public string ProductName;

    public string ProductPrice;

    public int CoinNumber;

    public IIAPItemWidgetArg Parameter
    {
        get { return (IIAPItemWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    public void Buy()
    {
        if (Parameter != null)
        {
            Parameter.Buy();
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (Parameter != null)
        {
            // Price and amount strings are parsed and rounded, so a price of "4.99" with code USD
            // shows "5 USD".
            if (ButtonLabel)
                ButtonLabel.text = Mathf.RoundToInt(float.Parse(Parameter.ProductPrice)) + " " + Parameter.CurrencyCode;

            if (TitleLabel)
                TitleLabel.text = Mathf.RoundToInt(float.Parse(Parameter.ProductAmount)) + " " + LocalizationManager.Text(ProductName);
        }
    }

    [UsedImplicitly]
    private void Start()
    {
    }

    private void Update()
    {
        // Polling every frame disables the button while the purchase model has a purchase in
        // progress.
        if (Parameter != null && BuyButton)
        {
            BuyButton.isEnabled = Parameter.IsAvailable;
        }
    }
}
