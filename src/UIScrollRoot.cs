/*
 * Provides the child object under a scroll panel that carries the overscroll spring motion and,
 * when panel dragging is on, a collider whose NGUI drag messages are forwarded to UIScrollPanel.
 * StartSpringScroll offsets the object along the scroll axis, and Co_RestoreFromSpringScroll eases
 * it back to zero.
 */
using UnityEngine;
using System.Collections;

public class UIScrollRoot : CachingMonoBehaviour
{
    private UIScrollPanel _uiPanel;

    private float _springStrength = 13f;

    public static UIScrollRoot Create(GameObject goPanel, float springStrength)
    {
        GameObject go = NGUITools.AddChild(goPanel);
        go.name = "ScrollRoot";
        go.layer = goPanel.layer;
        
        UIScrollRoot root = go.AddComponent<UIScrollRoot>();
        root.Init(springStrength);
        return root;
    }

    private void Init(float springStrength)
    {
        _springStrength = springStrength;
    }

    protected override void OnDestroy()
    {
        _uiPanel = null;

        base.OnDestroy();
    }

    public void InitForPanelDrag(UIScrollPanel panel, int depth)
    {
        _uiPanel = panel;

        GameObject go = cachingGO;

        BoxCollider bc = go.AddComponent<BoxCollider>();
        Vector4 clipRegion = _uiPanel.baseClipRegion;
        Vector2 clipSrftSize = _uiPanel.clipSoftness;
        bc.center = new Vector3(clipRegion.x, clipRegion.y, 0f);
        // Covers the clip region minus the softness on each side: a 400 by 300 region with
        // softness 4 gives 392 by 292.
        bc.size = new Vector3(clipRegion.z - clipSrftSize.x * 2f, clipRegion.w - clipSrftSize.y * 2f, 1f);

        UIWidget uiw = go.AddComponent<UIWidget>();
        uiw.depth = depth;
    }

    private void OnDragStart()
    {
        if (_uiPanel != null)
            _uiPanel.NotifyDragStart();
    }

    private void OnDrag(Vector2 delta)
    {
        if (_uiPanel != null)
            _uiPanel.NotifyDragging(ref delta);
    }

    private void OnDragEnd()
    {
        if (_uiPanel != null)
            _uiPanel.NotifyDragEnd();
    }

    public void ResetLocalPosition()
    {
        StopAllCoroutines();
        cachingTR.localPosition = Vector3.zero;
    }

    public void StartSpringScroll(UIScrollLineCalculator calculator, float delta)
    {
        Transform tr = cachingTR;
        Vector2 pos = tr.localPosition;
        float currVal = calculator.GetMeanValueFromVector2(ref pos);

        calculator.LinePos_AddOffset(ref pos, delta);
        tr.localPosition = pos;

        // The restore coroutine starts only when the root was at rest, so further overscroll
        // during a spring adds offset without starting a second coroutine.
        if (currVal == 0f)
            StartCoroutine(Co_RestoreFromSpringScroll());
    }

    IEnumerator Co_RestoreFromSpringScroll()
    {
        Vector3 target = Vector3.zero;

        Transform trThis = cachingTR;
        bool bSpringScrollEnd = false;

        while (true)
        {
            Vector3 after = NGUIMath.SpringLerp(trThis.localPosition, target, _springStrength, Time.unscaledDeltaTime);

            // Snaps to zero once within 0.1 units, since the spring on its own only approaches the
            // target.
            if ((after - target).sqrMagnitude < 0.01f)
            {
                after = target;
                bSpringScrollEnd = true;
            }

            trThis.localPosition = after;

            if (bSpringScrollEnd)
                yield break;

            yield return null;
        }
    }
}
