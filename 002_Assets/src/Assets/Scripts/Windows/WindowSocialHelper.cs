/*
 * Posts to the user's Facebook wall, on mobile only; when not logged in, it starts a login if the
 * social is initialized, without posting in the same call.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel;
using UnityEngine;

public class WindowSocialHelper
{
    public static void PostToUserWall()
    {
        if (!Application.isMobilePlatform)
            return;

        var share = SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook);
        if (share.IsLoggedIn)
            share.PostTextToWall(string.Empty);
        else
        {
            var social = 
                SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook);
            if (social.IsInit && !social.IsLoggedIn)
            {
                social.Login();
            }
        }
    }
}
