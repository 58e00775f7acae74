// The tutorial over a level's battle: the level's lesson; the battle goes on once the player closes it.
public class WindowTutorial : NGUIWindow
{
    public UILabel TextLabel;

    public new WindowTutorialArg Parameter
    {
        get { return (WindowTutorialArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        TextLabel.text = LocalizationManager.Text("Tutorial." + Parameter.LevelName);
    }

    public void Close()
    {
        Hide();
        Parameter.Finish();
    }
}
