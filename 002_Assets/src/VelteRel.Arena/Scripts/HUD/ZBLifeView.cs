using UnityEngine;

// The battle HUD's life bars (the client's; the bars themselves come with the HUD).
public class ZBLifeView : MonoBehaviour
{
    public static ZBLifeView I { get; private set; }

    private void Awake()
    {
        I = this;
    }

    public void UpdateLife(ZombiView zombie, int countDamage)
    {
    }

    public void UpdatePveLife(ZombiView zombie, int life, int viewId)
    {
    }
}
