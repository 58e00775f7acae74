/*
 * Applies one sorting order to every SpriteRenderer or LineRenderer under this object, picked by
 * SortType. Start applies it once and records it. Update reapplies it only when Order differs from
 * the recorded value, so a change to Order takes effect on the next frame.
 */
using UnityEngine;

/// <summary>
/// Set sorting order to all SpriteRenderer components over child objects
/// </summary>
public class SetupLayer : MonoBehaviour
{
	public SortingType SortType;
	public SortingOrder Order;
	/// <summary>
	/// Last order applied; Update compares against it so renderers are only touched after Order
	/// changes.
	/// </summary>
	private SortingOrder _prevOrder;

	/// <summary>
	/// Running this again after children are activated picks them up, since GetComponentsInChildren
	/// skips inactive objects by default; ZBZombieState does this.
	/// </summary>
	public void Start()
	{
		if(SortType == SortingType.spriteRenderer)
		{
			foreach (var spriteRenderer in GetComponentsInChildren<SpriteRenderer>())
			{
				spriteRenderer.sortingOrder = (int)Order;
			}
		}

		if(SortType == SortingType.lineRender)
		{
			foreach (var lineRenderer in GetComponentsInChildren<LineRenderer>())
			{
				lineRenderer.sortingOrder = (int)Order;
			}
		}
		_prevOrder = Order;
	}

	void Update()
	{
		if(_prevOrder != Order)
		{
			
			
			if(SortType == SortingType.spriteRenderer)
			{
				SpriteRenderer sr = GetComponent<SpriteRenderer>();
					if(sr)
				{
					sr.sortingOrder = (int)Order;
				}
				foreach (var spriteRenderer in GetComponentsInChildren<SpriteRenderer>())
				{
					spriteRenderer.sortingOrder = (int)Order;
				}
			}
			
			if(SortType == SortingType.lineRender)
			{
				LineRenderer line = GetComponent<LineRenderer>();
				if(line)
				{
					line.sortingOrder = (int)Order;
				}
				foreach (var lineRenderer in GetComponentsInChildren<LineRenderer>())
				{
					lineRenderer.sortingOrder = (int)Order;
				}
			}
			_prevOrder = Order;
		}
	}
}
