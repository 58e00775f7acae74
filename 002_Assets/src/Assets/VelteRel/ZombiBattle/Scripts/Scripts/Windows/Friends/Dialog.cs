/// <summary>
/// Вид диалога: выход из игры или любой другой вопрос.
/// </summary>
public enum Dialog
{
    exit,
    other
}
