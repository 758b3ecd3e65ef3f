/*
 * At Start, fills the assigned label with GameManager's version text and does nothing when no
 * label is set.
 */
using UnityEngine;

public class UI_Version : MonoBehaviour
{
    [SerializeField]
    private UILabel Label_Version;

    #region MonoBehaviour

    void Start()
    {
        if (Label_Version != null)
        {
            Label_Version.text = MonoSingleton<GameManager>.instance.GetVersionText();
        }
    }
    #endregion // MonoBehaviour
}
