/*
 * Component whose Awake and Show have empty bodies, so calling them does nothing.
 */
using UnityEngine;

public class SpellMagicDispelled : CachingMonoBehaviour
{
    void Awake()
    {
    }

    public void Show()
    {
    }

}
