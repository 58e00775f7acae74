/// <summary>
/// Picks between a sprite renderer and a line renderer for sorting.
/// </summary>
public enum SortingType
{
    spriteRenderer,
    lineRender
}
