/// <summary>
/// Окно-подсказка об обмене валюты: курс серебра к золоту и обмен введённого количества серебра.
/// </summary>
public class WindowExchangeGuide : NGUIWindow
{
    /// <summary>
    /// RateLabel shows Rate as int.ToString formats it, and SilverInput supplies the amount that
    /// Exchange parses.
    /// </summary>
    public UILabel RateLabel;
    public UIInput SilverInput;

    public WindowExchangeGuideArg Parameter
    {
        // Setting Parameter stores the argument and runs ReadParameter at once, so the rate label
        // shows the new argument's Rate straight away.
        get { return (WindowExchangeGuideArg)((HasParameter)this).Parameter; }
        set { ((HasParameter)this).Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        RateLabel.text = Parameter.Rate.ToString();
    }

    public void Exchange()
    {
        int silver;
        // Text that isn't a whole number in int range, such as an empty field, "1.5" or
        // "99999999999", makes no exchange call.
        if (int.TryParse(SilverInput.value, out silver))
        {
            Parameter.Exchange(silver);
        }
    }

    public void Close()
    {
        Hide();
    }

    public override void Hide()
    {
        // Hide can run before any argument has been set, and then it only disables the object.
        if (Parameter != null)
        {
            Parameter.Close();
        }
        base.Hide();
    }
}
