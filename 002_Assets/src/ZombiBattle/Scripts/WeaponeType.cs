/// <summary>
/// Модель оружия.
/// </summary>
public enum WeaponeType
{
    Snivel,
    Stone,
    Bottle,
    Brick,
    Axe,
    TNT,
    Stick,
    Lemon,
    C4
}
