/*
 * Shows patch and loading progress with one slider and one label. The caller starts with
 * OnStartPatch and then reports each phase through its own setter: update check, asset bundle
 * download and data initialization, each with its own localized heading. SetProgressValueMax fills
 * the bar and clears the text. Every setter skips a widget that is not assigned.
 */
using UnityEngine;

public class UI_Panel_Update : LogInPanelBase {
    #region Label
    [SerializeField]
    private UILabel     UpdateLabel;
    #endregion Label

    #region ProgressValue
    [SerializeField]
    private UISlider    UpdateProgress;
    #endregion ProgressValue

    public static UI_Panel_Update LoadPanel(GameObject goParent) {
        return InstantiatePanel<UI_Panel_Update>(goParent, "Panel_Update");
    }

    protected override void OnDestroy() {
        UpdateLabel     = null;
        UpdateProgress  = null;

        base.OnDestroy();
    }
    #region Function for CallBack
    /// <summary>
    /// 패치 시작
    /// </summary>
    public void OnStartPatch() {
        SetActive(true);
        SetProgressValue_UpdateCheck(0, 0);
    }

    /// <summary>
    /// 업데이트 값 설정
    /// </summary>
    public void SetProgressValue_UpdateCheck(int curr, int tot) {
        if (UpdateProgress != null) {
            // A total of zero or less means the count is unknown, so the bar shows 0 and the label
            // shows only the heading. For example, curr 3 and tot 12 give 0.25 and the heading
            // followed by (3/12).
            UpdateProgress.value = (tot <= 0) ? (0.0f) : ((float)curr / (float)tot);
        }

        if (UpdateLabel != null) {
            string strContent   = MonoSingleton<Info_Manager>.instance.String.GetString("Patch11");
            string strValue     = ( tot <= 0 ) ? ( strContent ) : string.Format( "{0} ({1}/{2})", strContent, curr, tot );
            UpdateLabel.text    = strValue;
            Debug.Log( strValue );
        }
    }

    /// <summary>
    /// 에셋 번들 다운
    /// </summary>
    public void SetProgressValue_Patch( float fProgressValue, int curPreloadCount, int maxCount ) {
        if (UpdateProgress != null) {
            UpdateProgress.value = fProgressValue;
        }

        if (UpdateLabel != null) {
            string strContent   = MonoSingleton<Info_Manager>.instance.String.GetString("Patch9");
            // Progress arrives as a fraction and is shown as a percent in the format ###.00. For
            // example, 0.456 shows 45.60%, but 0.005 shows .50% because # digits drop a leading
            // zero.
            UpdateLabel.text    = string.Format( "{0} ({1}/{2}) : {3:###.00}%"
                                , strContent
                                , curPreloadCount
                                , maxCount
                                , fProgressValue * 100.0f );
        }
    }

    /// <summary>
    /// 데이터 초기화
    /// </summary>
    public void SetProgressValue_DataInit(int iCurr, int iCount) {
        // iCount is cast to float, so the division keeps its fraction. For example, 3 of 8 gives
        // 0.375, which shows as 38% because the 00 format rounds 37.5 up.
        float fProgressValue    = iCurr / (float)iCount;

        if (UpdateProgress != null) {
            UpdateProgress.value = fProgressValue;
        }

        if (UpdateLabel != null) {
            string strContent   = MonoSingleton<Info_Manager>.instance.String.GetString("Patch10");

            UpdateLabel .text   = string.Format( "{0}...{1:00}%"
                , strContent
                , ( fProgressValue * 100.0f ) );
        }
    }

    /// <summary>
    /// 게이지 꽉차게 넣기
    /// </summary>
    public void SetProgressValueMax() {
        if (UpdateProgress != null) {
            UpdateProgress.value = 1.0f;
        }

        if (UpdateLabel != null) {
            UpdateLabel.text = string.Empty;
        }
    }

    #endregion
}
