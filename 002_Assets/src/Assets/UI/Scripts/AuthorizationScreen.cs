using UnityEngine;

/// <summary>
/// Экран авторизации: с сохранёнными email и паролем входит сам, иначе предлагает способ входа.
/// </summary>
public class AuthorizationScreen : MonoBehaviour
{
    public static string uid;
    public static int autoLogin;

    private void Start()
    {
        uid = PlayerPrefs.GetString("UID");
        autoLogin = PlayerPrefs.GetString("Email") == string.Empty ? 0 : 1;

        if (autoLogin == 0)
        {
            WindowsManager.ShowWindow<WindowSelectAutoLogin>(new WindowSelectAutoLoginArg());
        }
        else
        {
            WindowsManager.ShowWindow<WindowAuthorization>(new WindowAuthorizationArg(true));
        }
    }
}
