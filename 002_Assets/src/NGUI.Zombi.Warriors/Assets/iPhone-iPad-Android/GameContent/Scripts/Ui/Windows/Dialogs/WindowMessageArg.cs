using com.VelteRel.Dialogs;

/// <summary>
/// Аргумент окна сообщения: текст и действие по кнопке OK.
/// </summary>
public class WindowMessageArg : MessageDialogArg, IWindowMessageArg
{
    public WindowMessageArg(string message)
    {
        Message = message;
    }
}
