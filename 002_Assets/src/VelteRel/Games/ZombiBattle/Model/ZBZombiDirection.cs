/// <summary>
/// Side a zombie stands on; it picks the life bar and the teleport side.
/// </summary>
public enum ZBZombiDirection
{
    Left = 0,
    Right = 1
}
