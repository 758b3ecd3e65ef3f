/*
 * An abstract base for tab pages. Only SetSelected must be implemented; the other hooks do nothing
 * by default.
 */
using UnityEngine;

public abstract class UI_TabContent : CachingMonoBehaviour
{
    public virtual void Init() { }

    public abstract void SetSelected(bool bSelected);

    public virtual void Refresh() { }
	
	public virtual void NotifyPanelClosed() { }
}
