/*
 * Menu cell for one season: shows its name, keeps its season number in menuIdx, toggles a
 * selection sprite, and on click passes itself and that number to seasonMgr.
 */
using UnityEngine;

public class UI_Season : UIScrollCell
{

    [SerializeField]
    UILabel Label_Name;

    [SerializeField]
    UI_SeasonManager seasonMgr;

    [SerializeField]
    GameObject SelectedSprite;

    public int menuIdx;


    protected override void OnDestroy()
    {

        Label_Name = null;

        base.OnDestroy();

    }

    public void SetSeasonData(string nameStr, int idx)
    {
        Label_Name.text = nameStr;
        menuIdx = idx;
    }
    public void SetSelectedSprite(bool value)
    {
        SelectedSprite.SetActive(value);
    }
    public void OnClick()
    {
        seasonMgr.OnClickSlot(this, menuIdx);
    }
    
}
