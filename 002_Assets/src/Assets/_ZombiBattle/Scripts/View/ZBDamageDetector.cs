/*
 * Turns this object's box collider into a trigger and turns bullet hits on its zombie into damage
 * and a teleport through the game controller. On a client, the bullet is then replaced by its
 * impact effect locally. Otherwise the effect is sent to other peers through a buffered RPC and
 * the bullet is destroyed over the network.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class ZBDamageDetector : MonoBehaviour
{
    public ZombiView Zombi;

    private BoxCollider2D _collider2D;

    private void Awake()
    {
        _collider2D = GetComponent<BoxCollider2D>();
        _collider2D.isTrigger = true;
        if (Zombi == null)
        {
            Zombi = GetComponent<ZombiView>();
        }
    }


    private void OnTriggerEnter2D(Collider2D collider2d)
    {
        // Clients ignore hits in every mode except Single, PveStory and Tutorial.
        if (NetServerInitialization.IsClient && ZBGameController.Mode != com.VelteRel.GameMode.Single && ZBGameController.Mode != com.VelteRel.GameMode.PveStory && ZBGameController.Mode != com.VelteRel.GameMode.Tutorial)
            return;
        var bullet = collider2d.gameObject.GetComponent<BulletZombi>();
        // A zombie's own bullet is skipped unless its owner id is "none".
        if (!Zombi || Zombi.Parameter == null || bullet == null ||
            (bullet.OwnerId == Zombi.Parameter.ID && bullet.OwnerId != "none"))
        {
            return;
        }
        ZBGameController.I.Damage(Zombi.Parameter.ID, bullet.DAMAGE);	

		ZBGameController.I.Teleport(Zombi.Parameter.ID);

        // при попадании пули в зомби эффект
        if (NetServerInitialization.IsClient)
        {
            Instantiate(bullet.Copleff, bullet.transform.position, bullet.transform.rotation);
            // Clear if on client side zombie was hit
            Destroy(bullet.gameObject);
        }
        else
            // ShowCopleff on client side + network destroy
        {
            {
                bullet.networkView.RPC("ShowCopleff", RPCMode.OthersBuffered);
                Network.Destroy(bullet.gameObject);
            }
        }
    }
}
