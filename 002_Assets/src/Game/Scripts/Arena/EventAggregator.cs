/*
 * Holds one static publisher that broadcasts weapon selection. Listeners subscribe a callback that
 * takes the weapon id, and publishing records the id in GameConfig before calling each listener in
 * turn.
 */
using System;
using System.Collections.Generic;
public class EventAggregator : UnityEngine.MonoBehaviour
{
    public static UpdateSelectWeapon updateSelectWeapon = new UpdateSelectWeapon();
}

public class UpdateSelectWeapon
{
    readonly List<Action<int>> _callbacks = new List<Action<int>>();

    public void Subscribe(Action<int> callback)
    {
        _callbacks.Add(callback);
    }

    public void Del(Action<int> callback)
    {
        _callbacks.Remove(callback);
    }

    public void Publish(int id)
    {
        GameConfig.lastPlayerSelectWeapon = id;
        foreach (var callback in _callbacks)
        {
            if (callback != null)
                callback(id);
        }
    }
}
