/*
 * Wraps a Zombi model for a view: it reads direction and ID straight from the model and, between
 * Subscribe and Unsubscribe, relays the model's shot and aim events to its own listeners.
 */
using System;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;

public class ZombiViewArg : IZombiViewArg, IParameter, ISubscribe
{
    public ZombiViewArg(Zombi data)
    {
        _dataZombi = data;
    }

    public event Action OnShot
    {
        add { _onShot += value; }
        remove { _onShot -= value; }
    }

    public event Action<AimEventArg> OnAim
    {
        add { _onAim += value; }
        remove { _onAim -= value; }
    }

    public Zombi GetZombData()
    {
        return _dataZombi;
    }

    public ZBZombiDirection Direction
    {
        get { return _dataZombi.Direction; }
    }

    public string ID
    {
        get { return _dataZombi.ID; }
    }

    public int Health {
        get {
            return 0;
        }
    }

    /// <summary>
    /// Each call adds the handlers again, so calling it twice relays every event twice until
    /// Unsubscribe is called as often.
    /// </summary>
    public void Subscribe()
    {
        _dataZombi.OnShot += OnShotHandler;
        _dataZombi.OnAim += OnAimHandler;
    }

    public void Unsubscribe()
    {
        _dataZombi.OnShot -= OnShotHandler;
        _dataZombi.OnAim -= OnAimHandler;
    }

    /// <summary>
    /// The Zombi argument is dropped; listeners get a bare signal.
    /// </summary>
    private void OnShotHandler(Zombi zombiData)
    {
        if (_onShot != null) _onShot();
    }

    private void OnAimHandler(AimEventArg arg)
    {
        if (_onAim != null) _onAim(arg);
    }

    #region private properties

    private System.Action _onShot = null;
    private Action<AimEventArg> _onAim = null;

    private Zombi _dataZombi = null;

    #endregion
}
