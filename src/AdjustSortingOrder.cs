/*
 * Computes a renderer sorting order and pushes it down this object's transform hierarchy. The
 * order is the sum of three parts: a base taken once in Start from the nearest UIPanel on this
 * object or an ancestor, the serialized _sortingOrder offset, and a runtime value set through
 * ChangeSortingOrder. The walk stops at a child that has its own AdjustSortingOrder or a UIPanel.
 * A nested adjuster receives only the runtime part and adds its own base and offset.
 */
using UnityEngine;

public class AdjustSortingOrder : CachingMonoBehaviour 
{
	[SerializeField] private int _sortingOrder;
									int _baseSortingOrder;
									int _runtimeSortingOrder;
									int _currSortingOrder;

	private void Start()
	{
		// The base is read only here. A later change to the panel's sortingOrder is not picked up
		// until Start runs again.
		UIPanel panel = FindAffectedPanel(cachingTR);
		if(panel != null)
		{
			_baseSortingOrder = panel.sortingOrder;
		}
		
		applySortingOrder();
	}
	
	/// <summary>
	/// Checks tr first, then its ancestors one parent at a time. It returns the first UIPanel it
	/// finds, or null when tr is null or no ancestor has one.
	/// </summary>
	public static UIPanel FindAffectedPanel(Transform tr)
	{
		UIPanel kPanel = null;
		if (tr != null)
		{
			kPanel = tr.GetComponent<UIPanel>();
			if (kPanel == null && tr.parent != null)
				kPanel = FindAffectedPanel(tr.parent);
		}
		
		return kPanel;
	}

    /// <summary>
    /// The same value is passed as both the current and the runtime order, so any nested adjuster
    /// treats the whole value as its runtime part.
    /// </summary>
    public static void	SetSortingOrder(Transform tr, int nSortOrder)	{ applySortingOrder(tr, nSortOrder, nSortOrder); }
	private static void	applySortingOrder(Transform tr, int nCurrOrder, int nRuntimeOrder)
	{
		Renderer rndr = tr.GetComponent<Renderer>();
		if(rndr != null)
			rndr.sortingOrder = nCurrOrder;
		
		//--------------------------------------
		int nChild = tr.childCount;
		// The object's own Renderer has already been set above, so the loop only has to handle its
		// children.
		for(int i = 0; i < nChild; ++i)
		{
			Transform child =  tr.GetChild(i);
			//----------------------------
			AdjustSortingOrder adjuster = child.GetComponent<AdjustSortingOrder>();
            if(adjuster != null)
            {
                // The nested adjuster recomputes its order from its own base and offset plus
                // nRuntimeOrder. The continue leaves its subtree to it, so this walk does not
                // overwrite it.
                adjuster.ChangeSortingOrder(nRuntimeOrder);
                continue;
            }
            //----------------------------
            UIPanel uiPanel = child.GetComponent<UIPanel>();
            // A child with a UIPanel keeps its own ordering, so its whole subtree is skipped.
            if(uiPanel != null)
                continue;

            //----------------------------
            NcAttachPrefab attachPrefab = child.GetComponent<NcAttachPrefab>();
            // This is assigned, so repeated applies keep it at nCurrOrder.
            if(attachPrefab != null)
                attachPrefab.m_iRendererSortOrder = nCurrOrder;

            //----------------------------
			applySortingOrder(child, nCurrOrder, nRuntimeOrder);
		}
	}

	//----------------------------------------------------	
	// set sorting order 
	public void ChangeSortingOrder(int nSortOrder)
	{
		_runtimeSortingOrder = nSortOrder;
		
		applySortingOrder();
	}

	private void applySortingOrder()
	{
		// Example: a panel base of 10, an offset of 2 and a runtime value of 5 give 17 for this
		// subtree, while nested adjusters receive 5.
		_currSortingOrder = _baseSortingOrder + _sortingOrder + _runtimeSortingOrder;
		applySortingOrder(cachingTR, _currSortingOrder, _runtimeSortingOrder);
	}
}
