/// <summary>
/// Окно NGUI: показывается и скрывается включением своего объекта.
/// </summary>
public class NGUIWindow : HasParameter
{
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }
}
