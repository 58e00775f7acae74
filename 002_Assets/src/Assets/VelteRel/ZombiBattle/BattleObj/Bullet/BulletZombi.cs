using System;
using UnityEngine;

// What a zombie throws: the weapon it is, the damage it deals and who threw it; it tells the thrower when it is gone.
public class BulletZombi : Bullet
{
    public int WeaponId;
    public int DAMAGE;
    public GameObject Copleff;
    public SpriteRenderer CopleffSprite;
    public string OwnerId;
    public ZombiView Zombi;

    private Action _onDestroyed;

    public void Shot(float force, Action onDestroyed)
    {
        _onDestroyed = onDestroyed;
    }

    private void OnDestroy()
    {
        if (_onDestroyed != null) _onDestroyed();
    }
}
