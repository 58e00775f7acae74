/// <summary>
/// Группа окна: окна группы выше рисуются поверх.
/// </summary>
public enum WindowsGroup
{
    Middle = 1,
    Highest = 2
}
