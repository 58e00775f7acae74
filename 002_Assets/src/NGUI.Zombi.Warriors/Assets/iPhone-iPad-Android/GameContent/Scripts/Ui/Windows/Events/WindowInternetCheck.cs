/// <summary>
/// Окно проверки соединения перед боем: показывает пинг, пока он плохой; когда он хороший, начинает поиск соперника.
/// </summary>
public class WindowInternetCheck : NGUIWindow
{
    public UILabel PingLabel;

    public new WindowInternetCheckArg Parameter
    {
        get { return (WindowInternetCheckArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    private void Update()
    {
        PingLabel.text = Game.WebPingHelper.AvaragePingTime + " ms";
        if (Parameter != null && Parameter.IsPingGood)
        {
            Hide();
            Parameter.EnterMatching();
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
