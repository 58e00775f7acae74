/*
 * Offers the login choices: new player, Facebook, or the regular authorization window. Awake turns
 * the three buttons on, and Show hides the close button when AuthorizationScreen.autoLogin is 0.
 * The new-player and Facebook buttons forward to the window parameter and do nothing without one.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using UnityEngine;
using com.VelteRel;

public class WindowSelectAutoLogin : NGUIWindow
{
    public UIButton CloseButton;
    public HourglassWaitingWidget HourglassWaitingWidget;
    public GameObject ProfitBtn;
    public GameObject FacebookBtn;
    public GameObject NewPlayerBtn;
    
    private void Awake()
    {
        ProfitBtn.SetActive(true);
        NewPlayerBtn.SetActive(true);
        FacebookBtn.SetActive(true);
    }

    public IWindowSelectAutoLoginArg Parameter
    {
        get { return (IWindowSelectAutoLoginArg)base.Parameter; }
        set { base.Parameter = value; }
    }
    public override void Show()
    {
        if(AuthorizationScreen.autoLogin == 0)
            CloseButton.gameObject.SetActive(false);
        base.Show();
    }

    public void NewPlayer()
    {
        if (Parameter != null)
        {
            Parameter.NewPlayer();
        }
    }

	public void FBAuthorize()
	{
		if (Parameter != null)
		{
			Parameter.FBAuthorize();
		}
	}
    public void OpenWindowAuthorization()
    {
        // Opens the authorization window directly, whether or not a parameter is set.
        WindowsManager.ShowWindow<WindowAuthorization>(new WindowAuthorizationArg(false));
    }
}
