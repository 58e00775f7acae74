/*
 * Gathers static game settings and lookups: localized zombie names, a fixed weapon table and its
 * groups, PvE reward and star formulas, the selected weapon read from the account, and
 * per-currency bets read from arena data. Bets and GetBetByIndex walk the same currency-filtered
 * order of arena bets.
 */
using UnityEngine;

using com.VelteRel.Arena;

/// <summary>
/// Класс предоставляющий настройки игры.
/// </summary>
public class GameConfig : MonoBehaviour
{


    public static readonly string GameClientVersion = "android";
    public static int ItemCount = 9;
    public static int lastPlayerSelectWeapon = 1;
    public static int[] HPBets = new int[] { 50, 100, 150, 200 };
    /// <summary>
    /// Получить имена зомби
    /// </summary>
    /// <param name="model">id зомби</param>
    /// <returns>имя зомби</returns>
    public static string GetZombieName(ShopItemInfo.CustomizationItemId model)
    {
        // Each model's Skin2 id shares the text key of its base model, so a skin does not change
        // the name; any id without a case returns the Default text.
        switch (model)
        {
            case ShopItemInfo.CustomizationItemId.ZombieModel1:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot1");
            case ShopItemInfo.CustomizationItemId.ZombieModel1Skin2:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot1");
            case ShopItemInfo.CustomizationItemId.ZombieModel2:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot2");
            case ShopItemInfo.CustomizationItemId.ZombieModel2Skin2:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot2");
            case ShopItemInfo.CustomizationItemId.ZombieModel3:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot3");
            case ShopItemInfo.CustomizationItemId.ZombieModel3Skin2:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot3");
            case ShopItemInfo.CustomizationItemId.ZombieModel4:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot4");
            case ShopItemInfo.CustomizationItemId.ZombieModel4Skin2:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot4");
            case ShopItemInfo.CustomizationItemId.ZombieModel5:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot5");
            case ShopItemInfo.CustomizationItemId.ZombieModel6:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot6");
            case ShopItemInfo.CustomizationItemId.ZombieModel7:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot7");
            case ShopItemInfo.CustomizationItemId.ZombieModel8:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot8");
            case ShopItemInfo.CustomizationItemId.ZombieModel9:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot9");
            case ShopItemInfo.CustomizationItemId.ZombieModel10:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.AvatarSlot10");
            default:
                return LocalizationManager.Text("WindowCustomizationNew.Avatars.Default");
        }
    }


    public static Weapon GetWeapon(int id)
    {
        // Each case builds a new Weapon whose first argument repeats the id and whose last
        // argument is 0 for ids 0–1, 1 for ids 2–4 and 2 for ids 5–8; an id outside 0–8 gets a
        // parameterless Weapon.
        switch (id)
        {
            case 0:
                return new Weapon(0, 10, 3F, -1, "s:0", WeaponeType.Snivel, 0);
            case 1:
                return new Weapon(1, 10, 3F, -1, "s:0", WeaponeType.Stone, 0);
            case 2:
                return new Weapon(2, 10, 1.5F, 5, "g:10", WeaponeType.Bottle, 1);
            case 3:
                return new Weapon(3, 20, 3F, 5, "s:500", WeaponeType.Brick, 1);
            case 4:
                return new Weapon(4, 20, 1.5F, 5, "g:20", WeaponeType.Axe, 1);
            case 5:
                return new Weapon(5, 30, 3F, 5, "s:750", WeaponeType.TNT, 2);
            case 6:
                return new Weapon(6, 30, 1.5F, 5, "g:30", WeaponeType.Stick, 2);
            case 7:
                return new Weapon(7, 40, 3F, 5, "s:1200", WeaponeType.Lemon, 2);
            case 8:
                return new Weapon(8, 50, 1.5F, 5, "g:50", WeaponeType.C4, 2);
            default:
                return new Weapon();
        }
    }

    public static Weapon[] GetWeaponsByType(int t = 0)
    {
        // Groups follow that last argument, except id 0, which no group returns: t 0 gives only id
        // 1, t 1 gives ids 2–4, t 2 gives ids 5–8, and any other t gives an empty array rather
        // than null.
        switch (t)
        {
            case (0):
                return new Weapon[] { GetWeapon(1) };
            case (1):
                return new Weapon[] { GetWeapon(2), GetWeapon(3), GetWeapon(4) };
            case (2):
                return new Weapon[] { GetWeapon(5), GetWeapon(6), GetWeapon(7), GetWeapon(8) };
            default:
                return new Weapon[] { };
        }
    }

    #region PveRewardFunctional
    /// <summary>
    /// Получить размер награды выжившего пве игрока.
    /// </summary>
    /// <param name="maxAward">Максимальный размер награды.</param>
    /// <param name="life">Количество жизней игрока.</param>
    /// <param name="shootCount">Количество выстрелов игрока.</param>
    /// <returns>Размер награды.</returns>
    public static int GetPveReward(int maxAward, int life, int shootCount)
    {
        // Half the maximum, times life as a fraction of 100 plus 10 per shot. Example: maxAward
        // 100, life 100, 4 shots gives 50 × (1 + 2.5) = 175, so the result can exceed maxAward; 0
        // shots drops the shot term instead of dividing by zero, and the cast truncates toward
        // zero.
        return (int)((maxAward / 2f) * ((life / 100f) + (shootCount > 0 ? 10f / shootCount : 0f)));

    }

    /// <summary>
    /// Получить размер награды у пве игрока, оставшегося в живых после прохождения боя по циклу.
    /// </summary>
    /// <param name="maxAward">Максимальный размер награды.</param>
    /// <param name="life">Количество жизней игрока.</param>
    /// <param name="shootCount">Количество выстрелов игрока.</param>
    /// <returns>Размер награды.</returns>
    public static int GetPveLoopReward(int maxAward, int life, int shootCount)
    {
        // Same formula as GetPveReward, so both return the same value for the same inputs.
        return (int)((maxAward / 2f) * ((life / 100f) + (shootCount > 0 ? 10f / shootCount : 0f)));
    }

    /// <summary>
    /// Вычислить количество звезд,
    /// </summary>
    /// <param name="award">Текущая награда.</param>
    /// <param name="maxAward">Максимальная возможная награда.</param>
    public static int GetPveStars(int award, int maxAward)
    {
        // Float division gives the award's share of the maximum. Example with maxAward 100: award
        // 30 gives 0.3 and 1 star, 60 gives 2, 90 gives 3, and 1 gives 0.01 and 0 stars; shares
        // above 1 still give 3. With maxAward 0, a positive award yields Infinity and 3 stars,
        // while award 0 yields NaN, which fails every test and falls to 0.
        float unityAward = (float)award / (float)maxAward;

        if (unityAward > 0.01f && unityAward <= 0.4f)
        {
            return 1;
        }
        if (unityAward > 0.4f && unityAward <= 0.8f)
        {
            return 2;
        }
        if (unityAward > 0.8f)
        {
            return 3;
        }
        return 0;
    }
    #endregion

    // hack только 1 оружие
    public static void SetPlayerSelectWeapon(int id)
    {
    }

    /// <summary>
    /// Uses only the first active weapon and parses its weaponId with int.Parse, which throws on a
    /// non-numeric id; with no active weapons it returns 1, the weapon GetWeaponsByType(0) holds.
    /// </summary>
    public static int GetPlayerSelectWeapon()
    {
        if (Game.Account.Data.ActiveWeapons.Length > 0)
        {
            return int.Parse(Game.Account.Data.ActiveWeapons[0].weaponId);
        }
        return 1;
    }

    /// <summary>
    /// Copies, in arena order, the first four bets whose currency equals the argument; later
    /// matches are skipped and unfilled slots stay null. Example: matches A and B give [A, B, null,
    /// null].
    /// </summary>
    public static Bet[] Bets(string currency)
    {
        UnityEngine.Debug.Log("Game.Arena.GetArenaData().bets " + Game.Arena.GetArenaData().bets.Length);
        Bet[] lBets = new Bet[4];
        int i = 0;
        foreach (var b in Game.Arena.GetArenaData().bets)
        {

            if (b.currency == currency && i < 4)
            {
                lBets[i] = b;
                i++;
            }


        }
        return lBets;
    }

    /// <summary>
    /// Index counts only bets of the given currency, in the same order Bets uses, so indexes 0–3
    /// pick the same bets as its slots; a negative index or one past the last match returns null.
    /// </summary>
    public static Bet GetBetByIndex(string currency, int index)
    {
        Bet result = null;
        int i = 0;
        foreach (var b in Game.Arena.GetArenaData().bets)
        {
            if (b.currency == currency)
            {
                if (i == index)
                {
                    result = b;
                    break;
                }
                i++;
            }

        }
        return result;
    }
}
