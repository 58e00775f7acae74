/// <summary>
/// Группа оружия на арене (Weapon.TYPE): 0 — камень, 1 — хлам, 2 — гранаты.
/// </summary>
public enum WeaponType
{
    Trash = 1,
    Grenade = 2
}
