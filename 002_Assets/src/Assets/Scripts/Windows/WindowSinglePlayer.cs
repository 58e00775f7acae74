/*
 * Chapter picker for single player. On enable it tints each chapter sprite by completion, and the
 * chapter buttons open a story on the main screen; chapters two and three open only after the one
 * before is done. Each opening hides the window first, which closes the parameter and shows the
 * menu.
 */
using UnityEngine;

public class WindowSinglePlayer : NGUIWindow
{
    public UISprite[] sprites;

    public IWindowSinglePlayerArg Parameter
    {
        get { return (IWindowSinglePlayerArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    public override void Hide()
    {
        if (Parameter != null)
        {
            Parameter.Close();
        }
        base.Hide();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Starts at 1: sprite i follows the same check that unlocks story i, so sprites[1] turns
        // white once chapter two can open, and sprite 0 keeps its color.
        for (int i = 1; i < sprites.Length; i++)
        {
            if (LevelsManagerSingle.GetChapterDone(i))
                sprites[i].color = Color.white;
            else
                sprites[i].color = Color.gray;
        }
    }

    public void OpenChapterOne()
    {        
        Hide();
        Parameter.GetMainScreen().OpenSingleStory(0);
    }

    public void OpenChapterTwo()
    {
        if (LevelsManagerSingle.GetChapterDone(1))
        {
            Hide();
            Parameter.GetMainScreen().OpenSingleStory(1);
        }
        else
        {            
            Game.ShowSimpleMessageWindow(LocalizationManager.Text("WindowMessage.Label Message.Message.Chapter"), false);
        }
    }
    public void OpenChapterThree()
    {
        if (LevelsManagerSingle.GetChapterDone(2))
        {
            Hide();
            Parameter.GetMainScreen().OpenSingleStory(2);
        }
        else
        {            
            Game.ShowSimpleMessageWindow(LocalizationManager.Text("WindowMessage.Label Message.Message.Chapter"), false);
        }
    }
}
