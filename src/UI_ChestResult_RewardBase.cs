/*
 * Holds the parts shared by chest reward slots: a card view, a cover texture and a cover animator
 * whose enabled flag serves as the flipped state. Init resets the card, disables the animator,
 * shows the cover and hides the slot. OnPlayCoverAni later enables the animator, and bFlip then
 * reads true.
 */
using UnityEngine;
using BrisanixProtobuf;

public class UI_ChestResult_RewardBase : CachingMonoBehaviour
{
	[SerializeField]
	private Animator _coverAni;

	[SerializeField]
	private UITexture _texCover;
	
	[SerializeField]
	private SRCardObject _cardObject;

	[SerializeField]
	private SRCardObject.ECARD_TYPE _type;
	public bool bFlip { get { return this._coverAni.enabled; } }
	
	protected override void OnDestroy()
	{
		_coverAni = null;
		_texCover = null;
		_cardObject = null;
		
		base.OnDestroy();
	}
	
	public override void SetActive(bool bActive)
	{
		base.SetActive(bActive);
	}

	protected void SetCardObject(int iPID, byte byEvolution, bool bIsSummmonStone)
	{
		// Evolution is passed only when _type is the enum's zero member, and it becomes 0 when
		// bIsSummmonStone is set. Every other type always gets 0.
		if (this._type == 0)
			_cardObject.SetCardData(this._type, iPID, 0, 0, bIsSummmonStone ? (byte)0 : byEvolution, true, 0);
		else
			_cardObject.SetCardData(this._type, iPID, 0, 0, 0, true, 0);
		
    }

    public void SetCoverTexture(SRCardObject.ECARD_TYPE type, int iValue)
    {
        if (_texCover != null)
        {
            IconUtil.SetCardCover(_texCover, type == SRCardObject.ECARD_TYPE.ITEM, iValue);
        }
    }

    protected void Init()
    {
		_cardObject.InitObject(true);
		// Without an animator the cover and the slot's active state are left as they are.
		if (_coverAni != null)
		{
			_coverAni.enabled = false;
			_texCover.SetActive(true);
			SetActive(false);
		}
	}

	public void OnPlayCoverAni()
    {
        if (_coverAni != null)
        {
            _coverAni.enabled = true;
        }
    }
}
