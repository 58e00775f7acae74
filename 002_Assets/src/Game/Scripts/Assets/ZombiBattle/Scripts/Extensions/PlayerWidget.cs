/*
 * When its parameter is read, fills the player's name, gives the head icon widget a fresh argument
 * for the character type, and hides the avatar texture by setting its alpha to zero. The avatar
 * stays hidden unless the Facebook branch below shows it.
 */
using UnityEngine;

public class PlayerWidget : NGUIWindowWidget
{

    public UILabel UserName;
    public UISprite sprite_ava;
    public UITexture texture_ava;
    public bool player;
    public ZombieHeadIconWidget ZombieHeadIconWidget;
    public UILabel BetLabel;

    public IPlayerWidgetArg Parameter
    {
        get { return (IPlayerWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (UserName)
        {
            UserName.text = Parameter.UserName;
        }

        if (ZombieHeadIconWidget)
        {
            ZombieHeadIconWidget.Parameter = new ZombieHeadIconWidgetArg(Parameter.CharacterType);
        }

        if (texture_ava)
        {
            texture_ava.color = new Color(1, 1, 1, 0);
        }

        // A bet of 0 leaves the label's existing text unchanged instead of writing "0".
        if (BetLabel && Parameter.BetValue != 0)
        {
            BetLabel.text = Parameter.BetValue.ToString();
        }

        // Applies only on a mobile platform, with Facebook logged in, and when this widget is
        // flagged as the local player. In that case it hides the sprite avatar and shows the
        // texture with the stored local avatar at full alpha.
        if ((Application.isMobilePlatform) && SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).IsLoggedIn && player)
        {
            if (sprite_ava)
            {
                sprite_ava.color = new Color(1, 1, 1, 0);
            }
            if (texture_ava)
            {
                texture_ava.mainTexture = Game.PlayerLocalDate.avater_l;
            }
            if (texture_ava)
            {
                texture_ava.color = new Color(1, 1, 1, 1);
            }
        }
    }
}
