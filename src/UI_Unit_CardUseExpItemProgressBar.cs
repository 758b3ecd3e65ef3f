/*
 * Shows a card's level and experience and runs repeated experience item use on it. SetCharInfo
 * builds a CardInfo snapshot and draws it. UsedItem stores the use and done callbacks, and
 * PlayProgressiveUse calls the use callback; if that call succeeded and a progressive player
 * exists, the bar is animated through refreshProgressiveUse before onProgressiveUseDone runs.
 * While the item cell reports a press, onProgressiveUseDone calls the use callback again and
 * treats the use as ended only when that call fails.
 */
using UnityEngine;

public class UI_Unit_CardUseExpItemProgressBar : MonoBehaviour
{
	[SerializeField] private UILabel			Label_Level;
	[SerializeField] private UILabel			Label_Exp;
	[SerializeField] private UIProgressBar		Bar_Exp;

	[SerializeField] private UI_ExpItemProgressiveUse		_uiProgressiveUse;

	private UI_Inventory_ItemUse.CardInfo		_cardInfo;
	public UI_Inventory_ItemUse.CardInfo		m_CardInfo { get { return _cardInfo; } }

	private bool								_bClickedItem;
	private UI_Unit_ItemUse_ItemInfo			_UseCellInfo;

	public delegate bool UseItemByCardEvent(UI_Inventory_ItemUse.CardInfo cardInfo);
	public delegate void UseItemDoneEvent(UI_Inventory_ItemUse.CardInfo cardInfo);
	private UseItemByCardEvent					_useItemEvent;
	private UseItemDoneEvent					_useItemDoneEvent;

	private void OnDestroy()
	{
		Label_Level			= null;
		Label_Exp			= null;
		Bar_Exp				= null;

		_uiProgressiveUse	= null;

		_cardInfo			= null;

		_UseCellInfo		= null;

		_useItemEvent		= null;
		_useItemDoneEvent	= null;
	}

	public void StopIncreasingExpBar()
	{
		if (_uiProgressiveUse != null)
			_uiProgressiveUse.Stop();
	}

	/// <summary>
	/// Stops any running bar animation before replacing the snapshot.
	/// </summary>
	public void SetCharInfo(PlayerMyCharInfo myCard)
	{
		StopIncreasingExpBar();

		int maxCharExp = MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp();
		int maxCharLevel = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();
		_cardInfo = new UI_Inventory_ItemUse.CardInfo(myCard, maxCharExp, maxCharLevel);
		
		Refresh();
	}

	private void Refresh()
	{
		setCardLevelAndExpBar(_cardInfo.iLevel,
		                      _cardInfo.GetExpRate(),
		                      _cardInfo.isEnableAccumExp,
		                      _cardInfo.iOffsetExp,
		                      _cardInfo.iNeedExpForLevelUp);
	}

	private void refreshProgressiveUse(int iLevel,
	                                   float expRate,
	                                   int iOffsetExp,
	                                   int iNeedExp)
	{
		setCardLevelAndExpBar(iLevel,
		                      expRate,
		                      true,
		                      iOffsetExp,
		                      iNeedExp);
	}

	private void setCardLevelAndExpBar(int iLevel,
	                                 float expRate,
	                                 bool isEnableAccumExp,
	                                 int iOffsetExp,
	                                 int iNeedExp)
	{
		Label_Level.text = Info_String.FormatLevelString(iLevel);
		
		UIWidget barFgWidget = Bar_Exp.foregroundWidget;
		
		// An isEnableAccumExp value of false is drawn as maximum level: a max label and a teal bar
		// instead of green.
		if(isEnableAccumExp)
		{
			//경험치가 존재시
			Label_Exp.text = LevelData.FormatExpString(iLevel, iOffsetExp, iNeedExp);

			if (barFgWidget != null)
			{
				barFgWidget.color = Color.green;
			}
		}
		else
		{
			//만렙시
			Label_Exp.text = Info_String.FormatExpMaxString();

			if (barFgWidget != null)
			{
				barFgWidget.color = new Color32( 0, 160, 160, 255 );
			}
		}
		
		Bar_Exp.value = expRate;
	}

	/// <summary>
	/// Returns false while the progressive player is running. Otherwise it stores the callbacks and
	/// returns true, and a use starts only on a click or while the cell reports a press.
	/// </summary>
	public bool UsedItem(UI_Unit_ItemUse_ItemInfo cellIfno, bool bClicked, UseItemByCardEvent funcUse, UseItemDoneEvent funcUseDone)
	{
		if(_uiProgressiveUse != null)
		{
			if(_uiProgressiveUse.isPlay)
				return false;
		}
		
		_UseCellInfo		= cellIfno;
		_bClickedItem		= bClicked;
		_useItemEvent		= funcUse;
		_useItemDoneEvent	= funcUseDone;

		if(_UseCellInfo.isPressUseOrUnuse || bClicked)
		{
			PlayProgressiveUse();
		}
		return true;
	}
		
	private void PlayProgressiveUse()
	{
		bool bCurrentUsed = _useItemEvent(_cardInfo);
		
		if(_uiProgressiveUse != null && bCurrentUsed)
		{
			_uiProgressiveUse.Play(_cardInfo, refreshProgressiveUse, onProgressiveUseDone);
		}
		else
		{
			onProgressiveUseDone();
		}
	}

	private bool onProgressiveUseDone()
	{
		Refresh();
		
		_cardInfo.SetPrevValues();

		bool bEndItemUse = true;
		
		// A click-started cycle ends after one use; a held press keeps using items until the use
		// callback returns false, and only then is the done callback invoked.
		if(_UseCellInfo.isPressUseOrUnuse)
		{
			if(_bClickedItem)
			{
				_bClickedItem = false;
			}
			else 
			{
				bool bCurrentUsed = _useItemEvent(_cardInfo);
				bEndItemUse = !bCurrentUsed;
			}
		}
		
		if(bEndItemUse && _useItemDoneEvent != null)
		{
			_useItemDoneEvent(_cardInfo);
		}

		return bEndItemUse;
	}
}
