/*
 * Dialog argument that supplies captions, message and an optional quit action for WindowDialog.
 * The captions depend on the Dialog type passed to the constructor.
 */
using System;
using com.VelteRel.Dialogs;


public class WindowDialogArg : YesNoDialogArg, IWindowDialogArg
{
    private MainScreen _mainScreen;
    private Action _actionYes;
    private Action _actionNo;

    /// <summary>
    /// Default captions, kept for any Dialog type other than exit and other. The constructor may
    /// still replace these readonly fields.
    /// </summary>
    private readonly string _left = "yes";
    private readonly string _right = "no";

    public Dialog diag;

    public WindowDialogArg(string message, string textYes, string textNo, Dialog type, MainScreen mainScreen = null)
    {
        Message = message;
        _mainScreen = mainScreen;
        diag = type;

        // exit ignores textYes and textNo and uses localized yes/no; other uses the given texts.
        switch (type)
        {
            case Dialog.exit:
                _left = LocalizationManager.Text("WindowDialog.b_yes");
                _right = LocalizationManager.Text("WindowDialog.b_no");
                    
                break;

            case Dialog.other:
                _left = textYes;
                _right = textNo;
                break;
        }

        // When a main screen is given, its menu is hidden as soon as the argument is built, before
        // the dialog shows.
        if (_mainScreen)
            _mainScreen.ShowMenu(false);
    }

    /// <summary>
    /// Overload passing localized yes/no as the texts, which matter only for Dialog.other.
    /// </summary>
    public WindowDialogArg(string message, Dialog type, MainScreen mainScreen = null)
        : this(message, LocalizationManager.Text("WindowDialog.b_yes"), LocalizationManager.Text("WindowDialog.b_no"), type, mainScreen)
    {
    }

    public string LeftLB
    {
        get { return _left; }
    }

    public string RightLB
    {
        get { return _right; }
    }

    /// <summary>
    /// Only exit dialogs quit the application. WindowDialog calls this after YesClicked.
    /// </summary>
    public void Action()
    {
        if (diag == Dialog.exit)
        {
            UnityEngine.Application.Quit();
        }
    }

    /// <summary>
    /// Always the localized yes text, whatever captions were chosen above.
    /// </summary>
    public string LabelOk
    {
        get { return LocalizationManager.Text("WindowDialog.b_yes"); }
    }
}
