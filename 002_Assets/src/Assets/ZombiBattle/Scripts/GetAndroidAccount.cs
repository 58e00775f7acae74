/// <summary>
/// Google-аккаунт устройства для входа и регистрации; вне Android-устройства его нет.
/// </summary>
public static class GetAndroidAccount
{
    public static string GetAccount()
    {
        return string.Empty;
    }
}
