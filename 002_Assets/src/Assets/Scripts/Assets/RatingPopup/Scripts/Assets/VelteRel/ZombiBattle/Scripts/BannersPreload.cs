/*
 * Loads two banner textures from Resources in Awake, so they are set before any Start runs and
 * replace any inspector values; a missing or non-texture asset leaves the field null through the
 * as cast.
 */
using UnityEngine;

/// <summary>
/// Заранее загружает баннеры окон результата боя.
/// </summary>
public class BannersPreload : MonoBehaviour
{
    public Texture BannerForWindowResultChangeGold;
    public Texture BannerForWindowResultGetGold;

    private void Awake()
    {
        BannerForWindowResultChangeGold = Resources.Load("Banners/BannerForWindowResultChangeGold") as Texture;
        BannerForWindowResultGetGold = Resources.Load("Banners/BannerForWindowResultGetGold") as Texture;
    }
}
