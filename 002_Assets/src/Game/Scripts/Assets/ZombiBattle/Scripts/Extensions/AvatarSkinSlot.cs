/*
 * Shows one zombie model or skin in the customization window. The slot's background tells whether
 * the item is the current model, owned, or not owned. Ownership comes from the account's
 * UserOwnedItems strings, parsed into the customization enum. Clicking through BuySkin applies an
 * owned item through the customization window. Otherwise it opens that window's buying dialog for
 * the item and hides the main skins panel.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using UnityEngine;

public class AvatarSkinSlot : MonoBehaviour
{
    public UISprite bg;
    public UISprite avatar;
    
    ShopItemInfo.CustomizationItemId skinId;
    ShopItemInfo.CustomizationItemId curModel;
    WindowCustomizationNew window;
    public void Init(ShopItemInfo.CustomizationItemId _item, ShopItemInfo.CustomizationItemId _curModel, int index, WindowCustomizationNew _window)
    {
        skinId = _item;
        curModel = _curModel;
        window = _window;


        // Matching the current model takes priority over ownership, so the current model always
        // gets the enabled background.
        if (_curModel == skinId)
        {
            bg.spriteName = "Back_Loot_Enable";

        }
        else
        {
            if (IsSkinOrModelOwned(skinId))
            {
                bg.spriteName = "Back_Loot_Normal";
            }
            else
            {
                bg.spriteName = "Back_Loot_Disable";
            }
        }
        // The first slot (index 0) shows the current model's icon instead of its own item's icon.
        avatar.spriteName = GetIconName(index == 0 ? curModel : skinId);

    }

    /// <summary>
    /// Repeats the background choice from Init so the slot refreshes whenever it is reactivated,
    /// for example after returning from the buying dialog.
    /// </summary>
    void OnEnable()
    {
        if (curModel == skinId)
        {
            bg.spriteName = "Back_Loot_Enable";
        }
        else
        {
            if (IsSkinOrModelOwned(skinId))
            {
                bg.spriteName = "Back_Loot_Normal";
            }
            else
            {
                bg.spriteName = "Back_Loot_Disable";
            }
        }
    }

    /// <summary>
    /// Icon names follow "ZM_&lt;model&gt;_&lt;variant&gt;", where 0 is the base model and 1 is the
    /// second skin; second skins exist only for models 1 to 4. Any other id yields an empty sprite
    /// name.
    /// </summary>
    string GetIconName(ShopItemInfo.CustomizationItemId id)
    {
        switch (id)
        {
            case ShopItemInfo.CustomizationItemId.ZombieModel1:
                return "ZM_1_0";
            case ShopItemInfo.CustomizationItemId.ZombieModel1Skin2:
                return "ZM_1_1";
            case ShopItemInfo.CustomizationItemId.ZombieModel2:
                return "ZM_2_0";
            case ShopItemInfo.CustomizationItemId.ZombieModel2Skin2:
                return "ZM_2_1";
            case ShopItemInfo.CustomizationItemId.ZombieModel3:
                return "ZM_3_0";
            case ShopItemInfo.CustomizationItemId.ZombieModel3Skin2:
                return "ZM_3_1";
            case ShopItemInfo.CustomizationItemId.ZombieModel4:
                return "ZM_4_0";
            case ShopItemInfo.CustomizationItemId.ZombieModel4Skin2:
                return "ZM_4_1";
            case ShopItemInfo.CustomizationItemId.ZombieModel5:
                return "ZM_5_0";
            case ShopItemInfo.CustomizationItemId.ZombieModel6:
                return "ZM_6_0";
            case ShopItemInfo.CustomizationItemId.ZombieModel7:
                return "ZM_7_0";
            case ShopItemInfo.CustomizationItemId.ZombieModel8:
                return "ZM_8_0";
            case ShopItemInfo.CustomizationItemId.ZombieModel9:
                return "ZM_9_0";
            case ShopItemInfo.CustomizationItemId.ZombieModel10:
                return "ZM_10_0";
            default: return string.Empty;
        }

    }

    public void BuySkin()
    {

        if (IsSkinOrModelOwned(skinId))
        {
            SetSkin();
        }
        else
        {

            // A slot holding None puts the current model into the buying dialog instead.
            window.SkinBuyingDialog.ItemId = skinId==ShopItemInfo.CustomizationItemId.None?curModel:skinId;
            ShowBuyingDialog();

            // Calling OnEnable here recomputes the background right after the dialog is shown.
            OnEnable();
        }

    }

    void SetSkin()
    {
        // Looks the window up in the scene at call time rather than using the reference stored by
        // Init.
        var win = FindObjectOfType<WindowCustomizationNew>();
        win.SetUsedSkinOrModel(skinId);
    }

    public void ShowBuyingDialog()
    {
        window.SkinBuyingDialog.gameObject.SetActive(true);
        window.MainSkinsWindow.SetActive(false);
    }

    private bool IsSkinOrModelOwned(ShopItemInfo.CustomizationItemId skinItemId)
    {
        foreach (var userOwnedItem in Game.Account.Data.UserOwnedItems)
        {
            ShopItemInfo.CustomizationItemId ownedItemId;
            // Owned entries whose text does not parse as a customization id are skipped.
            if (!EnumHelper.EnumTryParse(userOwnedItem, out ownedItemId)) continue;

            // For the enum's zero value, owning the current model counts as owning this slot. With
            // an empty owned list the result is false regardless.
            if (skinItemId == 0)
            {
                if (IsSkinOrModelOwned(curModel))
                {
                    return true;
                }
            }

            if (skinItemId == ownedItemId) return true;

        }
        return false;
    }
}
