/*
 * Requests main-menu data from "/api/menu" with Method "mainMenu". The reply is read as
 * MainMenuResponse.
 */
namespace com.VelteRel.Matching.Web.MainMenu
{
    public class MainMenuRequest : com.VelteRel.Web.RequestBase
    {
        public MainMenuRequest() : 
            base("/api/menu", typeof(MainMenuResponse))
        {
            Method = "mainMenu";
        }
    }
}
