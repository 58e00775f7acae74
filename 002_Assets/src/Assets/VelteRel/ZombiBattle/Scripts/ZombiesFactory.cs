/*
 * Builds zombie instances from prefabs and dresses them with a hat, glasses and skin chosen from a
 * list of active item strings. A parameterless entry point falls back to the local account's items
 * or to the bare prefab for bots. It also keeps a static SelectedType in step with the account's
 * chosen model, refreshing it whenever the account reports new data.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel.Games.ZombiBattle;

public class ZombiesFactory : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the last enabled instance to wake becomes the shared instance.
    /// </summary>
    public static ZombiesFactory I;

    public List<ZombiView> ZombiePrefabs;

    /// <summary>
    /// Defaults to ZombieBoyTall via the static constructor until a model item is found in the
    /// account data.
    /// </summary>
    public static CharacterType SelectedType { get; private set; }

    [Serializable]
    public class ItemIdPrefabPair
    {
        public ShopItemInfo.CustomizationItemId ItemId;
        public GameObject CustomizationItemPrefab;
    }

    [Serializable]
    public class ItemIdTexturePair
    {
        public ShopItemInfo.CustomizationItemId ItemId;
        public Texture CustomizationItemTexture;
    }

    public ItemIdPrefabPair[] CustomizationItemPrefabs;
    public ItemIdTexturePair[] CustomizationItemTexture;

    static ZombiesFactory()
    {
        SelectedType = CharacterType.ZombieBoyTall;
    }

    /// <summary>
    /// Three cases. Null items for a player use the account's own items, or the bare prefab for
    /// Scarecrow. Null items for a bot use the undressed prefab of characterType. Otherwise the
    /// given items are used, and characterType is ignored.
    /// </summary>
    public ZombiView CreateZombie(CharacterType characterType, string[] activeItems, int hp, bool isBot = false)
    {
        if (activeItems == null && !isBot)
        {
            if (characterType == CharacterType.Scarecrow)
            {
                ZombiView prefab = ZombiePrefabs.Find(c => c.CharacterType == CharacterType.Scarecrow);
                if (prefab != null)
                {
                    var zombie = Instantiate(prefab) as ZombiView;
                    zombie.HP = hp;
                    return zombie;
                }
            }
            else
            {
                Debug.Log("CreateZombie " + Game.Account.Data.ActiveItems.Length);
                return CreateZombie(Game.Account.Data.ActiveItems, Vector3.zero, new Quaternion(), hp);
            }
            return null;
        }
        else if (activeItems == null && isBot)
        {
            // The three None calls return at once, so the bot keeps the prefab's own look.
            ZombiView prefab = ZombiePrefabs.Find(c => c.CharacterType == characterType);
            if (prefab != null)
            {
                var zombie = Instantiate(prefab) as ZombiView;
                CreateHat(zombie, ShopItemInfo.CustomizationItemId.None);
                CreateGlasses(zombie, ShopItemInfo.CustomizationItemId.None);
                ApplySkin(zombie, ShopItemInfo.CustomizationItemId.None);
            
                // Base materials are saved after customization, so a skin applied here counts as
                // the base.
                zombie.SaveBaseMaterials();

                zombie.HP = hp;
                return zombie;
            }
            return null;
        }
        return CreateZombie(activeItems, Vector3.zero, new Quaternion(), hp);
    }

    /// <summary>
    /// Strings that do not parse as an item id are not applied to the model. The model defaults to
    /// ZombieModel1 when no Model item is present.
    /// </summary>
    public ZombiView CreateZombie(string[] activeItems, Vector3 position, Quaternion rotation, int hp = 100)
    {
        List<ShopItemInfo.CustomizationItemId> activeItemIds = new List<ShopItemInfo.CustomizationItemId>();
        var modelId = "1";
        foreach (var activeItem in activeItems)
        {
            ShopItemInfo.CustomizationItemId itemId;
            if (!EnumHelper.EnumTryParse(activeItem, out itemId))
            {
                modelId = activeItem;
            }
            else
            {
                activeItemIds.Add(itemId);
            }
        }

        var charType = ShopItemInfo.CustomizationItemId.ZombieModel1;
        var hat = ShopItemInfo.CustomizationItemId.None;
        var glasses = ShopItemInfo.CustomizationItemId.None;
        var skin = ShopItemInfo.CustomizationItemId.None;

        // When several items share a slot, the last one in the list wins.
        foreach (var activeItemId in activeItemIds)
        {
            var itemSlot = ShopItemInfo.GetItemSlot(activeItemId);
            switch (itemSlot)
            {
                case ShopItemInfo.CustomizationItemSlot.Model:
                    charType = activeItemId;
                    break;
                case ShopItemInfo.CustomizationItemSlot.Hat:
                    hat = activeItemId;
                    break;
                case ShopItemInfo.CustomizationItemSlot.Glasses:
                    glasses = activeItemId;
                    break;
                case ShopItemInfo.CustomizationItemSlot.Skin:
                    skin = activeItemId;
                    break;
            }
        }

        // If no prefab matches the model's character type, null is returned and nothing is
        // instantiated.
        ZombiView prefab = ZombiePrefabs.Find(c => c.CharacterType == ShopItemInfo.GetCharacterTypeFromModel(charType));
        if (prefab == null)
        {
            return null;
        }

        var zombie = (ZombiView)Instantiate(prefab, position, rotation);

        CreateHat(zombie, hat);
        CreateGlasses(zombie, glasses);
        ApplySkin(zombie, skin);

        zombie.SaveBaseMaterials();

        zombie.HP = hp;
        return zombie;
    }

    private void CreateHat(ZombiView zombie, ShopItemInfo.CustomizationItemId hatItemId)
    {
        if (hatItemId == ShopItemInfo.CustomizationItemId.None)
        {
            return;
        }
        var parent = GetChild(zombie.transform, "Customization_Hat");
        if (parent != null)
        {
            // This counts down so indices stay valid. Destroy only takes effect at frame end, so
            // DetachChildren removes the old hat from the hierarchy at once.
            for (var i = parent.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(parent.transform.GetChild(i).gameObject);
            }
            parent.transform.DetachChildren();
            // hatItemId must have an entry in CustomizationItemPrefabs; FirstOrDefault yields null
            // otherwise and the property read throws.
            var item = (GameObject)Instantiate(CustomizationItemPrefabs.FirstOrDefault(pair => pair.ItemId == hatItemId).CustomizationItemPrefab, parent.transform.position, parent.transform.rotation);
            item.transform.parent = parent.transform;
            // The scale is reset after parenting, so the item keeps its prefab size whatever the
            // scale of the anchor.
            item.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            Debug.LogError("Can't find Customization_Hat GameObjcet on model " + zombie.CharacterType);
        }
    }

    private void CreateGlasses(ZombiView zombie, ShopItemInfo.CustomizationItemId glassesItemId)
    {
        if (glassesItemId == ShopItemInfo.CustomizationItemId.None)
        {
            return;
        }
        var parent = GetChild(zombie.transform, "Customization_Glass");
        if (parent != null)
        {
            // Unlike CreateHat, any existing children of the anchor are kept.
            var item = (GameObject)Instantiate(CustomizationItemPrefabs.FirstOrDefault(pair => pair.ItemId == glassesItemId).CustomizationItemPrefab, parent.transform.position, parent.transform.rotation);
            item.transform.parent = parent.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            Debug.LogError("Can't find Customization_Glass GameObjcet on model " + zombie.CharacterType);
        }
    }

    private void ApplySkin(ZombiView zombie, ShopItemInfo.CustomizationItemId skinItemId)
    {
        if (skinItemId == ShopItemInfo.CustomizationItemId.None)
        {
            return;
        }
        // Renderer.material gives this renderer its own material instance, so other zombies
        // sharing the prefab material keep their texture.
        zombie.BodyRender.material.mainTexture =
            CustomizationItemTexture.FirstOrDefault(item => item.ItemId == skinItemId).CustomizationItemTexture;
    }

    public GameObject GetChild(Transform parent, string childName)
    {
        // The search includes inactive objects and the parent itself, and returns the first match
        // in hierarchy order.
        var transforms = parent.GetComponentsInChildren<Transform>(true);
        foreach (var transform in transforms)
        {
            if (transform.gameObject.name == childName)
            {
                return transform.gameObject;
            }
        }
        return null;
    }

    void Awake()
    {
        I = this;
    }

    void OnEnable()
    {
        // On the server there is no local account, so no tracking or subscription happens.
        if (NetServerInitialization.IsServer) return;
        // This runs once immediately, so SelectedType reflects data already loaded before the
        // first OnGotData event.
        UpdateSelectedType(true);
        Game.Account.OnGotData += UpdateSelectedType;
    }

    private void UpdateSelectedType(bool isOk)
    {
        // The last Model item in the list decides SelectedType. Unparsable strings are logged and
        // skipped.
        foreach (var activeItem in Game.Account.Data.ActiveItems)
        {
            ShopItemInfo.CustomizationItemId itemId;
            if (!EnumHelper.EnumTryParse(activeItem, out itemId))
            {
                Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + activeItem);
                continue;
            }
            var itemSlot = ShopItemInfo.GetItemSlot(itemId);
            if (itemSlot != ShopItemInfo.CustomizationItemSlot.Model)
            {
                continue;
            }

            SelectedType = ShopItemInfo.GetCharacterTypeFromModel(itemId);
        }
    }

    void OnDisable()
    {
        if (NetServerInitialization.IsServer) return;
        // This unsubscribes so a disabled factory no longer responds to account updates.
        Game.Account.OnGotData -= UpdateSelectedType;
    }
}
