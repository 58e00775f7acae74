/// <summary>
/// Окно регистрации нового игрока: ник, email, пароль и его подтверждение.
/// </summary>
public class WindowEnterRegistrationName : NGUIWindow
{
    public UIInput Nickname;
    public UIInput Email;
    public UIInput Password;
    public UIInput ConfirmPassword;

    public WindowEnterRegistrationNameArg Parameter
    {
        get { return (WindowEnterRegistrationNameArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    public void Register()
    {
        Parameter.Register(Nickname.value, Email.value, Password.value, ConfirmPassword.value);
    }
}
