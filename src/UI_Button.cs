/*
 * A base button component whose home-click handler does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class UI_Button : CachingMonoBehaviour
{
    public virtual void OnClick_Home() { }
}
