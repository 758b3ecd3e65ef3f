using UnityEngine;
using DG.Tweening;

public class PopupBase : CachingMonoBehaviour
{
    public enum EPOPUP_TYPE : byte
    {
        EFLUXION,
		EFIXED
	};
		
	public EPOPUP_TYPE ePopuptype;
	
	public virtual bool CheckActive()
	{
        return activeSelf;
    }

    /// <summary>
    /// 팝업 닫기.
    /// 팝업 콜스택에 있는경우에 걸르고 닫는다.
    /// </summary>
    public virtual void ClosePopup()
    {
        // Popups on the call stack are taken off it before closing, so the stack never holds a
        // hidden popup.
        if (MonoSingleton<UI_PopupManager>.instance.ContainCallStack(this))
        {
            MonoSingleton<UI_PopupManager>.instance.RemoveCallStack(this);
        }

        // 메시지 박스는(OK,CANCEL 버튼 폰트 교체, SetActive(false))를 하기 때문에 끄지 않도록 한다
        if (this != MonoSingleton<UI_PopupManager>.instance.MSGBOX)
        {
            SetActive(false);
        }
    }
}
