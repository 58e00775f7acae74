/// <summary>
/// Кнопка карты в окне карт: номер карты, доступна ли она, загрузка по нажатию.
/// </summary>
public class MapWidget : NGUIWindowWidget
{
    public UILabel Label;
    public UIButton Button;

    public new IMapWidgetArg Parameter
    {
        get { return (IMapWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        Label.text = Parameter.Index.ToString();
        Button.isEnabled = Parameter.Active;
    }

    public void OnClick()
    {
        if (Parameter.Active)
        {
            Parameter.Load();
        }
    }
}
