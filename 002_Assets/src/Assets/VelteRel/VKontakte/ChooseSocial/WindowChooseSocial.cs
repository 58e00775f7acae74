/*
 * Social choice window: VK and FB pass the press on to the parameter when one is set and then
 * always hide the window, while Close only hides it.
 */
using UnityEngine;

public class WindowChooseSocial : NGUIWindow {

    public WindowChooseSocial() {}

    /// <summary>
    /// Stored in the HasParameter slot, and the cast throws if a parameter of another type is
    /// stored there.
    /// </summary>
    public IWindowChooseSocialArg Parameter { set { ((HasParameter)this).Parameter = value; }get { return (IWindowChooseSocialArg)((HasParameter)this).Parameter; } }

    public void VK()
    {
        if (Parameter != null)
        {
            Parameter.VK();
        }
        Hide();
    }

    public void FB()
    {
        if (Parameter != null)
        {
            Parameter.FB();
        }
        Hide();
        
    }

    public void Close()
    {
        Hide();
    }

}
