using UnityEngine;

// A behaviour that listens while it is enabled: it subscribes (ISubscribe) when enabled and unsubscribes when disabled.
public class MonoBehaviourSubscribe : MonoBehaviour
{
    protected virtual void OnEnable()
    {
        ((ISubscribe)this).Subscribe();
    }

    protected virtual void OnDisable()
    {
        ((ISubscribe)this).Unsubscribe();
    }
}
