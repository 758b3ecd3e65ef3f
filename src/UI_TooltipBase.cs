/*
 * A tooltip base that hides itself after onInit and opens or closes by changing its active state.
 * startCheckAnyInput closes the tooltip on the first key or mouse press after it starts.
 */
using System.Collections;
using UnityEngine;

public class UI_TooltipBase : CachingMonoBehaviour
{
    public void Init()
    {
        onInit();

        CloseTooltip();
    }

    protected virtual void onInit() { }

    public virtual void OpenTooltip()
    {
        SetActive(true);
    }

    public virtual void CloseTooltip()
    {
        SetActive(false);
    }

    protected void startCheckAnyInput()
    {
        // Stopping every coroutine on this behaviour keeps only one input watcher running.
        StopAllCoroutines();
        StartCoroutine(co_CheckAnyInput());
    }

    private IEnumerator co_CheckAnyInput()
    {
        while (true)
        {
            // Yielding first skips the frame in which the watcher starts, so a press in that frame
            // does not close the tooltip.
            yield return null;

            if (Input.anyKeyDown)
            {
                CloseTooltip();

                yield break;
            }
        }
    }
}
