using UnityEngine;

/// <summary>
/// Порядок отрисовки виджетов NGUI относительно частиц.
/// </summary>
public class RenderQueueModifier : MonoBehaviour
{
    public UIWidget[] Targets;
}
