/*
 * Fills the shop's coin widgets from the purchase catalog when the window reads its parameter.
 * Products are sorted by price so the cheapest goes to the first widget, and leftover widgets are
 * hidden. Hide closes through the parameter so the main menu returns.
 */
using System;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel.IAP;
using com.VelteRel.IAP.Data;
using UnityEngine;

public class WindowShop : NGUIWindow
{
    public IAPItemWidget[] CoinsWidgets;

    public IWindowShopArg Parameter
    {
        get { return (IWindowShopArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (CoinsWidgets != null)
        {
            var catalog = Parameter.Purchase.Catalog;
            // Prices compare by their first run of digits, so "$4.99" ranks as 4 and "$19.99" as
            // 19, while "$0.99" and "$0.49" tie at 0.
            catalog.Sort(
                (emp1, emp2) =>
                    {
                        return int.Parse(System.Text.RegularExpressions.Regex.Match(emp1.Price, @"\d+").Value).CompareTo
                               (int.Parse(System.Text.RegularExpressions.Regex.Match(emp2.Price, @"\d+").Value));
                    });

            // With 5 widgets and 3 products, widgets 0 to 2 are filled and 3 and 4 are hidden;
            // null widget slots are skipped.
            int min = Mathf.Min(CoinsWidgets.Length, catalog.Count);
            Debug.Log("_countPacks " + catalog.Count);

            for (var i = 0; i < min; i++)
            {
                var widget = CoinsWidgets[i];
                if (widget != null)
                {
                    Debug.Log(catalog[i] + " " + Parameter.Purchase);
                    widget.Parameter = new IAPItemWidgetArg(catalog[i], Parameter.Purchase);
                }
            }

            for (var i = min; i < CoinsWidgets.Length; i++)
            {
                var widget = CoinsWidgets[i];
                if (widget != null)
                {
                    widget.gameObject.SetActive(false);
                }
            }
        }
    }

    void Start()
    {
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
