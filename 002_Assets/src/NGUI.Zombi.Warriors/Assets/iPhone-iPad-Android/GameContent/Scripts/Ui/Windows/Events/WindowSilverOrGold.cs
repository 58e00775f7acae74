/// <summary>
/// Lets the player choose silver or gold play and shows the caps, gold and silver balances,
/// refreshing them on enable and on every frame. Either choice hides the window first and then
/// passes the currency to the argument's Start. Hide is overridden so the argument's Close runs on
/// each hide, including these. On enable, the gold-with-caps button and caps display are shown and
/// the plain gold button is hidden.
/// </summary>
public class WindowSilverOrGold : NGUIWindow
{
    public UILabel CapsAmountLabel;
    public UILabel GoldAmountLabel;
    public UILabel SilverAmountLabel;
    public UnityEngine.GameObject btn_gold;
    public UnityEngine.GameObject btn_goldcaps;
    public UnityEngine.GameObject vis_caps;
    public new IWindowSilverOrGoldArg Parameter
    {
        get { return (IWindowSilverOrGoldArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    public void PlaySilver()
    {
        if (Parameter != null)
        {
            Hide();

            Parameter.Start(com.VelteRel.CurrencyType.silver);
        }
    }

    public void PlayGold()
    {
        if (Parameter != null)
        {
            Hide();

            Parameter.Start(com.VelteRel.CurrencyType.gold);
        }
    }

    void Update()
    {
        CapsAmountLabel.text = Game.Account.Data.Caps.ToString();
        GoldAmountLabel.text = Game.Account.Data.Real.ToString();
        SilverAmountLabel.text = Game.Account.Data.Coins.ToString();
    }

    public override void Hide()
    {
        if (Parameter != null)
        {
            Parameter.Close();
        }

        base.Hide();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        btn_goldcaps.SetActive(true);
        vis_caps.SetActive(true);
        btn_gold.SetActive(false);

        CapsAmountLabel.text = Game.Account.Data.Caps.ToString();
        GoldAmountLabel.text = Game.Account.Data.Real.ToString();
        SilverAmountLabel.text = Game.Account.Data.Coins.ToString();
    }
}
