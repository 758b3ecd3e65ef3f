/*
 * Raises onUpdate for all subscribers on each Update call; does nothing without subscribers.
 */
using UnityEngine;

public class AttributeUpdater : Singleton<AttributeUpdater>
{
    internal delegate void OnUpdated();
    internal event OnUpdated onUpdate;

    internal void Update()
    {
        if (onUpdate != null)
            onUpdate();
    }
}
