/// <summary>
/// Окно выбора ника.
/// </summary>
public class WindowEnterName : NGUIWindow
{
    public UIInput Nickname;

    public WindowEnterNameArg Parameter
    {
        get { return (WindowEnterNameArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    /// <summary>
    /// Passes the input's text unchecked to the argument, which sends the account update.
    /// </summary>
    public void OnOkClick()
    {
        Parameter.UpdateAccount(Nickname.value);
    }
}
