/*
 * Destroys every child of a UIGrid; Unity defers Destroy, so childCount holds during the loop.
 */
using UnityEngine;

public static class UIGridExtensions
{
    public static void DestroyChilds(this UIGrid grid)
    {
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            Object.Destroy(grid.transform.GetChild(i).gameObject);
        }
    }
}
