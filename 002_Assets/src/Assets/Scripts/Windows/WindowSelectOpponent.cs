/*
 * Lets the player pick friends or a random opponent; each choice hides the window first, so the
 * parameter's Close shows the menu before the friends screen or matching takes over.
 */
using UnityEngine;

public class WindowSelectOpponent : NGUIWindow
{    

    public enum League
    {
        Silver,
        Gold
    }
    public UIButton ButtonSilver;
    public UIButton ButtonGold;
    
    public IWindowSelectOpponentArg Parameter
    {
        get { return (IWindowSelectOpponentArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    public void PlayFriends()
    {
        if (Parameter != null)
        {
            Hide();
            Parameter.StartFriends();
        }
    }
    public void PlayRandom()
    {
        if (Parameter != null)
        {
            Hide();
            Parameter.StartRandom();
        }
    }

    /// <summary>
    /// Close runs before the base hide on every path that hides this window.
    /// </summary>
    public override void Hide()
    {
        if (Parameter != null)
        {
            Parameter.Close();
        }
        base.Hide();
    }
}
