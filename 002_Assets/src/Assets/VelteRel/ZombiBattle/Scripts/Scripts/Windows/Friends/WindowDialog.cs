/*
 * Two-button message window. ReadParameter copies captions and message from an IWindowDialogArg,
 * applies the main localized font and moves the window to z -1500. The buttons forward to the
 * argument and then hide the window.
 */
using UnityEngine;
using com.VelteRel.Dialogs;

public class WindowDialog : NGUIWindow
{
    public IWindowDialogArg Parameter
    { 
		get { return (IWindowDialogArg) base.Parameter; }
		set { base.Parameter = value; }
    }


	public UILabel ok;
    public UILabel no;
    public UILabel Message;


	protected override void ReadParameter()
	{
		base.ReadParameter();

		// Captions are set before the Message check, so a missing Message label still throws after
		// they have changed.
		ok.text = Parameter.LeftLB;
		no.text = Parameter.RightLB;

	    transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -1500);

		if (!Message) 
		{
			throw new System.ArgumentNullException ("WindowMessage error: property Message is not set");
		}

		Message.text = Parameter.Message;
		Message.trueTypeFont = LocalizationManager.FontMain;
		ok.trueTypeFont = LocalizationManager.FontMain;
		no.trueTypeFont = LocalizationManager.FontMain;
	}




	/// <summary>
	/// Yes runs the argument's YesClicked and then its Action, in that order. With no parameter the
	/// window just hides.
	/// </summary>
	public void OnYesClicked()
	{
		if(Parameter != null)
		{
			Parameter.YesClicked();
			Parameter.Action();
		}

		Hide();
	}

	public void OnNoClicked()
	{
		if(Parameter != null)
		{
			Parameter.NoClicked();
		}

		Hide();
	}
}
