/*
 * Base for level-up content panels: InitObject runs the subclass setup hook and then hides the
 * panel, while CloseThisContent hides it first and then runs the subclass close hook.
 */
using UnityEngine;

public class UI_LevelUp_Base : CachingMonoBehaviour
{
    protected enum EPOPUP_SIZE
    {
        SMALL = 380,
        MIDDLE = 440,
        BIG = 480
    }

    protected virtual void onInitObject() { }

    public void InitObject()
    {
        onInitObject();
        SetActive(false);
    }

    protected virtual void onCloseThisContent() { }

    public void CloseThisContent()
    {
        SetActive(false);
        onCloseThisContent();
    }
}
