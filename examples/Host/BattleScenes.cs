// The map scenes ("map1".."map38", "story1".."story24"), one flat battlefield for all: the ground's top at y = 0,
// two teleports on each side (left x = -10 and -14, right x = 10 and 14) where the zombies stand, 3 high and 1.5 wide,
// throwing from 2.2 above their feet; the battle's controller and legacy network module, the zombie factory with
// its prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;

internal static class BattleScenes
{
    /// <summary>
    /// Only the prefix is checked: "story7" and "map12" get Build, "Main" gets null.
    /// </summary>
    public static Action Resolve(string name) => name.StartsWith("map") || name.StartsWith("story") ? Build : null;

    private static void Build()
    {
        new GameObject("ZBGameController").AddComponent<ZBGameController>();
        new GameObject("SoundController").AddComponent<SoundController>();
        new GameObject("UnityNetClientModule").AddComponent<UnityNetClientModule>();
        var ground = new GameObject("Ground").AddComponent<BoxCollider2D>();
        // A 100-by-1 box centred at y = -0.5 spans y -1 to 0 and x -50 to 50, so its top is the
        // ground line y = 0.
        ground.transform.position = new Vector3(0f, -0.5f, 0f);
        ground.size = new Vector2(100f, 1f);
        Teleports();
        Factory();
    }

    private static void Teleports()
    {
        // One effect prefab is shared by all four teleports.
        var effect = Engine.CreatePrefab("TeleportEffect");
        effect.AddComponent<Animator>();
        var manager = new GameObject("TeleportManager").AddComponent<TeleportManager>();
        manager.Teleports = new List<TeleportView>();
        manager.Zombies = new List<ZombiView>();
        // Order matters: index 0 is left x = -10 and index 2 is right x = 10, the start teleports
        // set below.
        foreach (var x in new[] { -10f, -14f, 10f, 14f })
        {
            // TeleportManager looks teleports up by this tag, so the side follows the sign of x.
            var teleport = new GameObject("Teleport") { tag = x < 0 ? TeleportManager.TAG_LEFT_TELEPORT : TeleportManager.TAG_RIGHT_TELEPORT };
            teleport.transform.position = new Vector3(x, 0f, 0f);
            var view = teleport.AddComponent<TeleportView>();
            view.EffectPrefab = effect;
            manager.Teleports.Add(view);
        }
        // Both start teleports are the inner ones, 10 from the centre and 20 apart.
        manager.StartTeleportLeft = manager.Teleports[0];
        manager.StartTeleportRight = manager.Teleports[2];
    }

    internal static void Factory()
    {
        // Nine bullets for weapon ids 0 to 8, shared by every zombie prefab.
        var bullets = Enumerable.Range(0, 9).Select(Bullet).ToArray();
        var items = Enum.GetValues(typeof(ShopItemInfo.CustomizationItemId)).Cast<ShopItemInfo.CustomizationItemId>().ToList();
        var factory = new GameObject("ZombiesFactory").AddComponent<ZombiesFactory>();
        // One prefab per CharacterType value, None included, which makes 12 zombie prefabs.
        factory.ZombiePrefabs = Enum.GetValues(typeof(CharacterType)).Cast<CharacterType>().Select(t => Zombie(t, bullets)).ToList();
        // Hats and glasses get a prefab each, skins get a 2x2 texture named after the item, and
        // items of any other slot get neither.
        factory.CustomizationItemPrefabs = items.Where(i => Slot(i, ShopItemInfo.CustomizationItemSlot.Hat) || Slot(i, ShopItemInfo.CustomizationItemSlot.Glasses))
            .Select(i => new ZombiesFactory.ItemIdPrefabPair { ItemId = i, CustomizationItemPrefab = Engine.CreatePrefab(i.ToString()) }).ToArray();
        factory.CustomizationItemTexture = items.Where(i => Slot(i, ShopItemInfo.CustomizationItemSlot.Skin))
            .Select(i => new ZombiesFactory.ItemIdTexturePair { ItemId = i, CustomizationItemTexture = new Texture2D(2, 2) { name = i.ToString() } }).ToArray();
    }

    private static bool Slot(ShopItemInfo.CustomizationItemId item, ShopItemInfo.CustomizationItemSlot slot) => ShopItemInfo.GetItemSlot(item) == slot;

    /// <summary>
    /// Builds one zombie prefab: a barrel 0.6 forward and 2.2 up, a weapon child per bullet, empty
    /// hat and glasses slots, and a 1.5-by-3 body.
    /// </summary>
    private static ZombiView Zombie(CharacterType type, BulletZombi[] bullets)
    {
        var zombie = Engine.CreatePrefab(type.ToString());
        var view = zombie.AddComponent<ZombiView>();
        view.CharacterType = type;
        view.BulletPrefs = bullets;
        view.Animator = zombie.AddComponent<ZBAnimator>();
        view.BarrelPoint.localPosition = new Vector3(0.6f, 2.2f, 0f);
        // WeaponsGo lines up with BulletPrefs: entry i is the child named for bullet i's weapon.
        view.WeaponsGo = bullets.Select(b => Child(zombie, GameConfig.GetWeapon(b.WeaponId).GetGoName())).ToArray();
        Child(zombie, "Customization_Hat");
        Child(zombie, "Customization_Glass");
        var body = Child(zombie, "Body");
        // With its centre at 1.5 and height 3, the body box runs from y 0 to 3, feet to head.
        body.transform.localPosition = new Vector3(0f, 1.5f, 0f);
        body.AddComponent<ZBDamageDetector>().Zombi = view;
        body.GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 3f);
        return view;
    }

    /// <summary>
    /// Gives each bullet its weapon id and that weapon's DMG from GameConfig, with a 0.2-radius
    /// circle collider on BulletLayer.
    /// </summary>
    private static BulletZombi Bullet(int weaponId)
    {
        var bullet = Engine.CreatePrefab("Bullet" + weaponId);
        bullet.layer = LayerMask.NameToLayer("BulletLayer");
        var zombiBullet = bullet.AddComponent<BulletZombi>();
        zombiBullet.WeaponId = weaponId;
        zombiBullet.DAMAGE = GameConfig.GetWeapon(weaponId).DMG;
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<CircleCollider2D>().radius = 0.2f;
        bullet.AddComponent<BulletDestroer>();
        bullet.AddComponent<NetworkView>();
        return zombiBullet;
    }

    /// <summary>
    /// Adds an empty object with the given name under parent and returns it.
    /// </summary>
    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
