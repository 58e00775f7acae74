/*
 * Social choice handler: VK only logs a message, while FB posts to the user wall through
 * WindowSocialHelper.
 */
using UnityEngine;

public class WindowChooseSocialArg : IWindowChooseSocialArg {

    public WindowChooseSocialArg() {}


    public void VK()
    {
        Debug.Log("calles vk");
    }

    public void FB()
    {
        WindowSocialHelper.PostToUserWall();
    }
}
