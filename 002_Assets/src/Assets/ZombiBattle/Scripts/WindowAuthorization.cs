/*
 * The login window. On Start it restores the email and password saved in PlayerPrefs and, when
 * Parameter asks for auto-login, authorizes right away. Authorize saves the credentials, shows the
 * hourglass, hides the button and passes the data to Parameter. AuthorizeFail is passed as the
 * failure callback and puts the button back.
 */
using UnityEngine;

public class WindowAuthorization : NGUIWindow
{
    public UIInput Email;
    public UIInput Password;
    public UIButton CloseButton;
    public UIButton ButtonAuthorization;
    public HourglassWaitingWidget HourglassWaitingWidget;

	public IWindowAuthorizationArg Parameter {
		get{
			return (IWindowAuthorizationArg) ((HasParameter)this).Parameter;
		}
		set{
			((HasParameter)this).Parameter = value;
		}
	}

    public void Start() 
    {
        // Both fields are restored only when the Email key exists.
        if (PlayerPrefs.HasKey("Email"))
        {
			Email.value = PlayerPrefs.GetString("Email");
			Password.value = PlayerPrefs.GetString("Password");
		}
		
		if (Parameter.UseAutoLogin)
        {
			Authorize();
		}
    }

    public override void Show()
    {
        // The login button is shown only without auto-login; the first check skips it when no
        // button is assigned.
        if (ButtonAuthorization && !Parameter.UseAutoLogin)
            ButtonAuthorization.gameObject.SetActive(true);
        base.Show();
    }

    public void Authorize()
    {
        // The credentials are saved before the Parameter check, so they persist even when no
        // request is sent.
        PlayerPrefs.SetString("Email", Email.value);
        PlayerPrefs.SetString("Password", Password.value);
		PlayerPrefs.Save();
			
        if (Parameter != null)
        {
            if (this.HourglassWaitingWidget)
            {
                this.HourglassWaitingWidget.gameObject.SetActive(true);
                this.HourglassWaitingWidget.Play();
            }
            ButtonAuthorization.gameObject.SetActive(false);
            Parameter.SetData(Email.value, Password.value, AuthorizationScreen.uid);
            // On failure Parameter calls AuthorizeFail, which brings the button back and hides the
            // hourglass.
            Parameter.Authorize(AuthorizeFail);
            MainScreen.SendAdjustEvent("YOUR_ADJUST_EVENT_TOKEN");
        }
    }
    
    void AuthorizeFail(){
		ButtonAuthorization.gameObject.SetActive(true);
		if (this.HourglassWaitingWidget)
        {
			this.HourglassWaitingWidget.gameObject.SetActive(false);
		}
	}
}
