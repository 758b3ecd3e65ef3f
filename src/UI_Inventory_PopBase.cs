/*
 * Base for inventory popups: InitObject starts the popup hidden, and SetActive toggles the
 * optional goRoot together with the component's own object.
 */
using UnityEngine;

//using Info_Item = Info.CInfoManager.CSubInfo_Item;


/// <summary>
/// 보석, 재화사용 창의 부모
/// </summary>
public class UI_Inventory_PopBase : CachingMonoBehaviour
{
    [SerializeField] GameObject goRoot;

    public virtual void InitObject()
    {
        SetActive(false);
    }

    protected override void OnDestroy()
    {
        goRoot = null;

        base.OnDestroy();
    }

    public override void SetActive(bool bActive)
    {
        if (goRoot != null) {
            goRoot.SetActive(bActive);
        }

        base.SetActive(bActive);
    }


}
