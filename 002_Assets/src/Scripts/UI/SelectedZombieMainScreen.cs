/*
 * Shows a zombie model, built from the account's equipped item ids, as a child of this object. The
 * model is built at Start and, while the object is enabled, rebuilt whenever the account reports
 * data or equipped items change. Each rebuild destroys the previous model first.
 */
using com.VelteRel;
using UnityEngine;

public class SelectedZombieMainScreen : MonoBehaviour
{
    private GameObject _currentZombieModel;

    private void Start()
    {
        SetZombieFromAccountData(true);
    }

    private void OnEnable()
    {
        Game.Account.OnGotData += SetZombieFromAccountData;
        Game.Account.OnChangeEquippedItems += SetZombieFromItemsIdArray;
    }

    private void SetZombieFromItemsIdArray(string[] activeItems)
    {
        // Removes the previous model so that only one exists at a time.
        Destroy(_currentZombieModel);
        _currentZombieModel = ZombiesFactory.I.CreateZombie(activeItems, transform.position,
            transform.rotation, 100).gameObject;

        _currentZombieModel.transform.parent = transform;
        // The 0.4 scale is set after parenting, so it is relative to this object.
        _currentZombieModel.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
    }

    private void OnDisable()
    {
        Game.Account.OnGotData -= SetZombieFromAccountData;
        Game.Account.OnChangeEquippedItems -= SetZombieFromItemsIdArray;
    }

    private void SetZombieFromAccountData(bool isOk)
    {
        // Rebuilds from the account's current ActiveItems whatever the isOk value is.
        string[] activeItems = Game.Account.Data.ActiveItems;
        SetZombieFromItemsIdArray(activeItems);
    }
}
