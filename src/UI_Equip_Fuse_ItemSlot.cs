/*
 * A small hierarchy of slot components for the fuse view. The base class draws an item's texture
 * and frame through IconUtil and activates itself whenever an icon is set. The piece subclass
 * passes its piece sprite as the type sprite. The enhance subclass adds stars for the enhance
 * level, and the depth subclass adds the selected marker and arrow used by the breadcrumb in
 * UI_Equip_Fuse.
 */
using static Info_Item;
using UnityEngine;

using static Def;
using Shared.Util;

public class UI_Equip_Fuse_ItemSlotBase : CachingMonoBehaviour
{
    [SerializeField] protected UITexture Tex_Item           = null;
    [SerializeField] protected UITexture Tex_Frame          = null;
    [SerializeField] protected UILabel Label_PID            = null;

    /// <summary>
    /// The PID label is hidden on every slot at start; subclasses that override Awake must call the
    /// base to keep this.
    /// </summary>
    protected virtual void Awake()
    {
        if (Label_PID != null)
            Label_PID.SetActive(false);
    }

	protected override void		OnDestroy()
	{
		this.Tex_Item	        = null;
		this.Tex_Frame	        = null;
        this.Label_PID          = null;

		base.OnDestroy();
    }

    protected void SetItemIcon(int pid, UISprite sprType = null)
    {
        SetActive(true);
        IconUtil.SetItemIcon(Tex_Item, Tex_Frame, pid, null, sprType);
    }

    protected void SetItemIcon(Info_Item.Master_Item itemInfo, UILabel lblItemName = null, UISprite sprType = null)
    {
        SetActive(true);
        IconUtil.SetItemIcon(Tex_Item, Tex_Frame, itemInfo, lblItemName, sprType);
    }
}

public class UI_Equip_Fuse_ItemSlotWithPiece : UI_Equip_Fuse_ItemSlotBase
{
    [SerializeField] protected UISprite Sprite_Piece        = null;
	
	protected override void		OnDestroy()
	{
        Sprite_Piece    = null;

		base.OnDestroy();
    }

    /// <summary>
    /// Inside this class and its subclasses, a one-argument call SetItemIcon(pid) binds to this
    /// overload, so the piece sprite is always supplied.
    /// </summary>
    protected void SetItemIcon(int pid)
    {
        SetItemIcon(pid, Sprite_Piece);
    }
}

public class UI_Equip_Fuse_ItemSlotWithEnhance : UI_Equip_Fuse_ItemSlotWithPiece
{
    [SerializeField] UIEvolutionStars gItemEnhance = null;

    protected override void OnDestroy()
    {
        gItemEnhance = null;
        base.OnDestroy();
    }

    public void SetItemData(Master_Item itemInfo, UILabel lblName, byte byEnhance)
    {
        SetItemIcon(itemInfo, lblName, Sprite_Piece);
        gItemEnhance.SetItemEnhance(byEnhance);
    }
}

public class UI_Equip_Fuse_ItemSlot_Depth : UI_Equip_Fuse_ItemSlotWithPiece
{
    [SerializeField] protected GameObject Sprite_Selected   = null;
    [SerializeField] GameObject Sprite_Arrow = null;

	protected override void		OnDestroy()
	{
        Sprite_Selected = null;
        base.OnDestroy();
    }

    /// <summary>
    /// UI_Equip_Fuse passes true only for the last entry of the path.
    /// </summary>
    public void SetItemData(int pid, bool bSelected)
    {
        SetItemIcon(pid);
        Sprite_Selected.SetActive(bSelected);
    }

    public void SetActiveArrow(bool on)
    {
        Sprite_Arrow.SetActive(on);
    }
}
