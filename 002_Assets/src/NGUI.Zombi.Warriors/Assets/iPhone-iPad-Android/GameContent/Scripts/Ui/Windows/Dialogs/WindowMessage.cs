/*
 * Shows a modal message. ReadParameter copies the argument's text into the Message label, sets the
 * main localized font, and moves the window forward in depth and sort order. OnOkClick hides the
 * window first and then notifies the argument.
 */
using System;

public class WindowMessage : NGUIWindow
{
    public UILabel Message;

    public new IWindowMessageArg Parameter
    {
        get { return (IWindowMessageArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        // If no label is assigned, the window throws before any text is written.
        if (!Message)
        {
            throw new ArgumentNullException("WindowMessage error: property Message is not set");
        }

        Message.text = Parameter.Message;

        Message.trueTypeFont = LocalizationManager.FontMain;

        transform.localPosition = new UnityEngine.Vector3(transform.localPosition.x,
         transform.localPosition.y, -1500.0f);
        GetComponent<UIPanel>().sortingOrder = 900;
    }

    public void OnOkClick()
    {
        Hide();

        if (Parameter != null)
        {
            Parameter.OkClicked();
        }
    }
}
