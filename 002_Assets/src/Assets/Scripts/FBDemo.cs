/*
 * Drives a social-login backend from a row of four on-screen buttons and shows callback results as
 * text. Start creates the backend every button uses, so it must run before OnGUI handles a click.
 * Init, Login and Get User Data subscribe a handler before their call, and each handler appends a
 * line to the shared text.
 */
using Facebook;
using UnityEngine;

public class FBDemo : MonoBehaviour
{
    private ISocialFactory socialFactory;

    void Start()
    {
        socialFactory = new SocialFacebook();
    }

    public static string sst_text = string.Empty;
    void OnGUI()
    {
        // Drawn from y 70 so the text sits below the 60-pixel-high button row.
        GUI.Label(new Rect(0, 70, Screen.width, Screen.height), sst_text);

        if (GUI.Button(new Rect(0, 0, 100, 60), "INIT"))
        {
            socialFactory.OnInit += delegate(bool obj)
                                        {
                                            SetText("isInit " + obj);
                                        };
            socialFactory.Init();
        }

        if (GUI.Button(new Rect(100, 0, 100, 60), "Login"))
        {
            socialFactory.OnLogin += delegate(string obj, string l)
                                         {
                                             SetText(obj);
                                         };
            socialFactory.OnLoginError += delegate(string obj)
                                              {
                                                  SetText(obj);
                                              };
            socialFactory.Login();
        }

        if (GUI.Button(new Rect(200, 0, 100, 60), "Get User Data"))
        {
            socialFactory.OnGetUserData += delegate(SocialUser obj)
                                           {
                                               SetText(obj.Name + " " + obj.Email + " " + obj.UrlToPicture);
                                           };
            socialFactory.GetUserData();
        }

        if (GUI.Button(new Rect(300, 0, 100, 60), "Get Friends"))
        {
            // No handler is attached here, so nothing from this call reaches the label.
            socialFactory.GetFriends();
        }
    }

    private void SetText(string s)
    {
        // Appends rather than replaces, so results pile up one per line; the static field is
        // shared by every FBDemo instance.
        sst_text += s + "\n";
    }
}
