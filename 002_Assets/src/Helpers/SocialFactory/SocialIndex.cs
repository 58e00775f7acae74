/// <summary>
/// Социальная сеть в SocialManager.
/// </summary>
public enum SocialIndex
{
    S_Facebook,
    VKontakte
}
