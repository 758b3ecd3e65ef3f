/*
 * Keeps the player's arena record from the server's info replies and the candidate opponents
 * grouped by slot number. Recv_Rpy_Arena_MatchUserList fills the slot lists, GetMatchUserData
 * reads them, and SearchUserMatch asks for a new list when a filled slot has run empty.
 * SetMatchUserData picks the opponent whose UID the start and finish requests send. Starting a
 * match also removes that opponent from the slots.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using SRNet;

public class Info_Arena : InfoType
{
	public struct sPromotionItem
	{
		public int ArenaCoin;
		public int Dia;
		public sPromotionItem(int arenacoin, int dia)
		{
			ArenaCoin = arenacoin;
			Dia = dia;
		}
	}

	public struct SMatch
	{
		public int index;
		public SRNet.SArenaMatchUser sMatchUser;
	}

	public const int ARENA_REFILLTIME = 1200;
	public const byte MAX_ARENA_TRY = 5;

	private bool _bArenaDeckAtk;
	private byte _byArenaCount;
	private byte _byArenaTear;
	private byte _KeepArenaTear;
	private float _fRankRate;
	private int _iBestPoint = -1;
	private int _iWinCount;
	private int _iLoseCount;
	private int _iWinningStreak;
	private int _iArenaPoint;

	private long _lArenaRefillTime;
	private long _lBestArenaRank;
	private int _iBattlePower;
	/// <summary>
	/// Candidate opponents keyed by slot number; only keys 0 to 3 are ever filled, and each match
	/// list reply replaces all four lists.
	/// </summary>
	private Dictionary<byte, List<SArenaMatchUser>> _listUser = new Dictionary<byte, List<SArenaMatchUser>>();
	private SArenaMatchUser _matchUserData = new SArenaMatchUser();
	private sPromotionItem _PromotionItem;
	private int _iMatchUserLevel;

	private long MatchUserUID{ get{ return _matchUserData.lUser_UID; } }
	public bool isArenaDeckAtk{ get{ return _bArenaDeckAtk; } set{ _bArenaDeckAtk = value;} }
	public byte ArenaCount{ get{ return _byArenaCount; } set{ _byArenaCount = value; } }
	public byte ArenaTear{ get{ return _byArenaTear; } }
	
	public float RankRate{ get{ return _fRankRate; } }
	public int WinCount{ get{ return _iWinCount; } }
	public int LoseCount{ get{ return _iLoseCount; } }
	public int WinningStreak{ get{ return _iWinningStreak; } }
	public int ArenaPoint{ get{ return _iArenaPoint; } }
	public int BattlePower{ get{ return _iBattlePower; } set{ _iBattlePower = value; } }
	/// <summary>
	/// Counts only slots whose list still holds a candidate, so a slot emptied by PopMatchUserData
	/// stops counting.
	/// </summary>
	public int userCount{ get{ return _listUser.ToList<KeyValuePair<byte, List<SRNet.SArenaMatchUser>>>().FindAll(item =>	item.Value.Count > 0).Count; } }
	public int BestPoint{ get{ return _iBestPoint; } }
	public long BestRank{ get{ return _lBestArenaRank; } }
	
	/// <summary>
	/// Percentage from 0 to 100, where no games gives 0 instead of dividing by zero; 3 wins and 1
	/// loss give 3 / 4 * 100 = 75.
	/// </summary>
	public float WinRate {
		get {
			int fullCount = _iWinCount + _iLoseCount;
			return fullCount == 0 ? 0 : ( ( float )_iWinCount / ( float )fullCount ) * 100;
		}
	}

	public long ArenaRefillTime{ get{ return _lArenaRefillTime; } }
	public void SetArenaRefillTime( long lTime ){ _lArenaRefillTime = lTime; }
	public void AddArenaCount( byte value )
	{
		_byArenaCount += value;
	}

	/// <summary>
	/// Drops the slot lists and the chosen opponent and resets its level to 1, so SetMatchUserData
	/// has to run again before the next start or finish.
	/// </summary>
	public override void Data_Release()
	{
		Util.DicDeleteAllToKeyByte( _listUser );
		Util.ListDeleteAll(_matchUserData.lstMatchChar);
		_matchUserData = new SRNet.SArenaMatchUser();
		_iMatchUserLevel = 1;
	}

	public List<SArenaMatchUser> GetArenaMatchUserList( byte bySlotNum ) {
		List<SArenaMatchUser>	list = null;
		_listUser.TryGetValue(bySlotNum, out list );	return list;
	}

	/// <summary>
	/// Takes only the head entry of each non-empty slot and stops once cntMatchUserMax entries are
	/// gathered. It then sorts them by arena point, highest first. Every returned index is 0.
	/// </summary>
	public List<SMatch> GetMatchUserData( int cntMatchUserMax )
	{
		List<SMatch>			p = new List<SMatch>();
		foreach( KeyValuePair<byte, List<SArenaMatchUser>> _listItems in _listUser )
		{
			List<SArenaMatchUser> _list = _listItems.Value;
			if (_list.Count > 0)
			{
				SMatch m = new SMatch{index = 0, sMatchUser = _list[0]};
				p.Add( m );
				if (p.Count >= cntMatchUserMax)
					break;
			}
		}
		SortMatchUser(ref p);
		return p;
	}

	/// <summary>
	/// Orders by lArenaPoint descending; equal points compare as 0, and List.Sort is not stable, so
	/// tied entries have no fixed order.
	/// </summary>
	public void SortMatchUser(ref List<SMatch> slistMatch)
	{
		slistMatch.Sort(delegate(SMatch front, SMatch back) {
		                if (front.sMatchUser.lArenaPoint > back.sMatchUser.lArenaPoint) return -1;
		                else if (front.sMatchUser.lArenaPoint < back.sMatchUser.lArenaPoint) return 1;
					    return 0;
		});
	}

	bool MatchUserEqualCensorship(List<SMatch> sUserList, SArenaMatchUser sUser)
	{
		for(int i = 0; i != sUserList.Count; i++)
		{
			SMatch l = sUserList[i];
			if (l.sMatchUser.lRank == sUser.lRank)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Checks only slots 0 to cntMatchUserMax - 1 that already exist, so a missing slot never
	/// triggers a request. At most one request is sent however many slots are empty, and the return
	/// value says whether it was sent.
	/// </summary>
	public bool SearchUserMatch( int cntMatchUserMax )
	{
		bool		bSend = false;
		int			iCntMatchUser;

		for(int i = 0; i < cntMatchUserMax; i++) {
			byte bySlotNum = (byte)i;
			List<SArenaMatchUser> list;
			if (_listUser.TryGetValue(bySlotNum, out list))
			{
				iCntMatchUser = list.Count;
				if (iCntMatchUser == 0) {
					NetManager_GS.instance.Send_Req_Arena_MatchUserList();
					bSend = true;
					break;
				}
			}
		}

		return bSend;
	}

	/// <summary>
	/// Also sets isArenaDeckAtk and derives the opponent's level from its iExp through the user
	/// info's GetLevel.
	/// </summary>
	public void SetMatchUserData( ref SArenaMatchUser data )
	{
		isArenaDeckAtk = true;
		_matchUserData = data;
		_iMatchUserLevel = Info_Manager.instance.User.GetLevel( _matchUserData.iExp );
	}

	public List<SArenaMatchChar> GetMatchCharList() {
		return _matchUserData.lstMatchChar;
	}

	public int GetMatchUserLevel() {
		return _iMatchUserLevel;
	}


	/// <summary>
	/// Removes only the first entry with this UID, searching slot by slot, and then stops. Null or
	/// empty lists are skipped, and an absent UID changes nothing.
	/// </summary>
	public void PopMatchUserData(long lUID)
	{
		foreach ( KeyValuePair<byte, List<SArenaMatchUser>> _listItems in _listUser ) {
			if( _listItems.Value == null ) continue;
			if (_listItems.Value.Count > 0) {
				int index = _listItems.Value.FindIndex(item => item.lUser_UID == lUID);
                if (index != -1)
				{
					_listItems.Value.RemoveAt(index);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// m starts as a default match, and a negative index returns it unchanged. A missing slot or an
	/// index past the list end sets its UID to 0. On a hit, m holds a copy built from the list
	/// entry, and its index stays 0.
	/// </summary>
	public void GetMatchUserData( byte slotNum, int index, out SMatch m ) {
		m = new SMatch();
		if (index < 0) return;
		List<SArenaMatchUser> list;
		if (_listUser.TryGetValue( slotNum, out list)) {
			if (list.Count > index) {
				m = new SMatch();
				m.sMatchUser = new SArenaMatchUser( list[index] );
				List< SArenaMatchUser > l = _listUser[ slotNum ];
				SMatch match = new SMatch{ sMatchUser = l[index] };
				_listUser[ slotNum ] = l;
			} else
				m.sMatchUser.lUser_UID = 0;
		} else
			m.sMatchUser.lUser_UID = 0;
	}
	
	public bool CheckFirstPromotion()
	{
		if( _PromotionItem.ArenaCoin > 0 && _PromotionItem.Dia > 0)
		{
			return true;
		}
		return false;
	}
	
	public sPromotionItem GetPromotionItem()
	{
		return _PromotionItem;
	}

	/// <summary>
	/// A smaller tier value counts as promotion: with a kept tier of 3 and a current tier of 2 this
	/// returns true and keeps 2, so the same change is reported only once. A kept tier of 0 means
	/// none was recorded, and then this and CheckDemotion both return false.
	/// </summary>
	public bool CheckPromotion()
	{
		if(_KeepArenaTear != 0 && _byArenaTear < _KeepArenaTear)
		{
			_KeepArenaTear = _byArenaTear;
			return true;
		}
		return false;
	}

	public bool CheckDemotion()
	{
		if(_KeepArenaTear !=  0 && _byArenaTear > _KeepArenaTear)
		{
			_KeepArenaTear = _byArenaTear;
			return true;
		}
		return false;
	}

	public void SetKeepArenaTear()
	{
		_KeepArenaTear = _byArenaTear;
	}


	/// <summary>
	/// Replaces the whole personal record from the reply; the promotion reward takes the reply's
	/// display amounts cast to int.
	/// </summary>
	public void Recv_Rpy_Arena_My_Info_Succ( Rpy_Arena_My_Info rpy )
	{
		_lArenaRefillTime = rpy.lArenaNextTime;
		_iBattlePower = rpy.iBattle_Power;
		_byArenaTear = rpy.byArenaTear;
		_byArenaCount = rpy.byArenaCnt;
		_fRankRate = rpy.fRankPer;
		_iArenaPoint = rpy.iArenaPoint;
		_iWinCount = rpy.iWin_Cnt;
		_iLoseCount = rpy.iLose_Cnt;
		_iWinningStreak = rpy.iStraight_Cnt;
		_lBestArenaRank = rpy.lBestRank;

		_PromotionItem = new sPromotionItem( (int)rpy.iFirstArenaCoin_Display,(int) rpy.iFirstDia_Display );

		_iBestPoint = rpy.iBestPoint;
	}
	
	public void Recv_Rpy_Arena_My_Info_Succ_Redis( Rpy_Arena_My_Info_Redis rpy )
	{
		_byArenaTear = rpy.byArenaTear;
		_fRankRate = rpy.fRankPer;
	}

	/// <summary>
	/// Buckets the received users by bySlotNum and drops users whose slot is outside 0 to 3. All
	/// four slots are overwritten even when empty, which discards earlier candidates.
	/// </summary>
	public void Recv_Rpy_Arena_MatchUserList( Rpy_Arena_MatchUserList rpy ) {
		List<SArenaMatchUser> l0 = new List<SArenaMatchUser>();
		List<SArenaMatchUser> l1 = new List<SArenaMatchUser>();
		List<SArenaMatchUser> l2 = new List<SArenaMatchUser>();
		List<SArenaMatchUser> l3 = new List<SArenaMatchUser>();

		for(int iIndex = 0; iIndex != rpy.lstMatchUser.Count; iIndex++) {
			switch (rpy.lstMatchUser[iIndex].bySlotNum) {
			case 0: l0.Add(rpy.lstMatchUser[iIndex]); break;
			case 1: l1.Add(rpy.lstMatchUser[iIndex]);	break;
			case 2: l2.Add(rpy.lstMatchUser[iIndex]);	break;
			case 3: l3.Add(rpy.lstMatchUser[iIndex]);	break;
		    }
		}

		_listUser[ 0 ] = l0;
		_listUser[ 1 ] = l1;
		_listUser[ 2 ] = l2;
		_listUser[ 3 ] = l3;
	}

	public void Send_Req_Arena_Start( byte byDeckType, List<DeckSlot> lstDeckSlot ) {
		// The chosen opponent leaves the candidate lists before the request goes out, so it is not
		// offered again. _matchUserData itself is kept for the finish request.
		long lUID = MatchUserUID;
		PopMatchUserData(lUID);
		NetManager_GS.instance.Send_Req_Arena_Start( lUID, byDeckType, lstDeckSlot );
	}

	public void Send_Req_Arena_Finish( Def.EGAME_MODE_RESULT result_Type, List<TInGame_CheckValue> lstCheckValue ) {
		NetManager_GS.instance.Send_Req_Arena_Finish( result_Type, MatchUserUID, lstCheckValue );
	}
	
	public void Recv_Rpy_VIP_ResetArenaTry( Rpy_VIP rpy ) {
		_byArenaCount = ( byte )rpy.iValue2;
	}
}
