/*
 * Shows one guild buff as an icon sprite chosen by buff id, with its level number.
 */
using UnityEngine;

public class UI_Guild_ListItem_BuffIcon : CachingMonoBehaviour
{
#pragma warning disable 649
    [SerializeField]
    private UISprite Sprite_BuffIcon;
    [SerializeField]
    private UILabel Label_Level;
#pragma warning restore 649

    protected override void OnDestroy()
    {
        Sprite_BuffIcon = null;
        Label_Level = null;

        base.OnDestroy();
    }

    public void SetBuffIcon(SRNet.SGuild_Buff data)
    {
        // Reactivates itself, because the list item hides any icon it does not use.
        SetActive(true);

        IconUtil.SetGuildBuffIcon(Sprite_BuffIcon, data.iBuffPID);
        Label_Level.text = data.iLevel.ToString();
    }
}
