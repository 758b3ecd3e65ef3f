/*
 * Holds the client-side state of the summon training mode: match step, remaining resets,
 * accumulated summon cost, the card PIDs allowed this run, and the current opponent in
 * MatchCharInfo. Data_Init loads the reward cost table keyed by stage, and the Recv_ handlers
 * overwrite state from server replies. When no opponent is held, CheckMatchUser requests one, and
 * the reply fills MatchCharInfo; the Info, Reward and Reset replies clear it again. Step, board
 * and stage numbers relate by halving, as the helpers show.
 */
using SRNet;
using System.Collections.Generic;

public class Info_SummonTraining : InfoType
{
	#region types
	[System.Serializable]
	public class Master_RewardCost {
		public readonly int iBeginCost;
		public readonly int iRewardQty;
	}

	[System.Serializable]
	public class Master_RewardCostList {
		public readonly List<Master_RewardCost> data;
	}

	/// <summary>
	/// Opponent data from the latest match reply. An iPID of 0 means no opponent, which is what
	/// Clear sets.
	/// </summary>
	public class MatchCharInfo
	{
		private SSummonTrainingMatchInfo _info = new SSummonTrainingMatchInfo();

		private Info_Char.Master_Char _masterCharRef = null;

		#region properties
		public Info_Char.Master_Char masterChar {
			get {
				return this._masterCharRef;
			}
		}

		public int iChar_PID {
			get {
				return this._info.iPID;
			}
		}
		public int iLevel {
			get; private set;
		}
		public byte byEvolution {
			get {
				return this._info.byEvolution;
			}
		}
		public byte byEnhance {
			get {
				return this._info.byEnhance;
			}
		}
		#endregion

		public void Clear () {
			this._info.iPID = 0;
			this._masterCharRef = null;
		}
		public void Release() {
			this.Clear();
			Util.ListDeleteAll(ref this._info.lst_ArtifactPuton_Cnt);
			Util.ListDeleteAll(ref this._info.lst_Artifact_Enhance);
		}

		#region packet
		/// <summary>
		/// Replaces the whole match record with the reply's, resolves the master character by PID,
		/// and converts the record's experience to a level through the card info.
		/// </summary>
		public void Recv_Rpy_SummonTraining_MatchUser(Rpy_SummonTraining_MatchUser rpy) {
			this._info = rpy.sMatchInfo;

			MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(this._info.iPID, out this._masterCharRef);
			this.iLevel = MonoSingleton<Info_Manager>.instance.Card.GetLevel(this._info.iExp);
		}
		#endregion

		public bool IsExsitMatchChar() {
			return this.iChar_PID > 0;
		}

		public PlayerCharInfo CreateMatchCharInfo (int pid) {
			// Returns null unless pid matches the current opponent's PID.
			return this.iChar_PID != pid ? null : this.CreateMatchCharInfo();
		}
		public PlayerCharInfo CreateMatchCharInfo () {
			return PlayerCharInfo.CreateMatchCharInfo(ref this._info);
		}
	}
	#endregion

	#region const variables
	private const string c_SummonTraining_Reward_Table = "SummonTraining_Reward_Table";

	public const int MAX_SUMMONTRAINING_STEP = 30;
	public const int MAX_SUMMONTRAINING_MATCHUSER_COUNT = 15;

	private const int c_MatchUserDeckSlotMaxCount = 10;

	private const int c_MidRewardBoardIndex = 12;
	private const int c_FinalRewardBoardIndex = 30;
	private const int c_MidRewardStage = 6;
	private const int c_FinalRewardStage = 15;
	#endregion

	#region variables
	private List<int> _lstAvailableCardPID;

	private MatchCharInfo _matchChar = new MatchCharInfo();

	private Dictionary<int, Master_RewardCostList> _dicMasterRewardCost;
	#endregion

	#region properties
	/// <summary> 되감기를 제외한 보유 스텝 </summary>
	public byte byMatchStep {
		get; private set;
	}
	/// <summary> 남은 되감기 횟수 </summary>
	public byte byResetCount {
		get; private set;
	}
	/// <summary> 누산된 사용 코스트 </summary>
	public int iUsedCostSum {
		get; private set;
	}
	/// <summary> 3번째를 제외한 스테이지 번호 END번호는 TOTAL / 2 </summary>
	public int iStagePID {
		get {
			// Two steps per stage: steps 0 and 1 give stage 1, and steps 4 and 5 give stage 3.
			return (this.byMatchStep >> 1) + 1;
		}
	}
	#endregion

	#region property method
	public override void Data_Init() {
		this._dicMasterRewardCost = this.LoadFile<Dictionary<int, Master_RewardCostList>> (c_SummonTraining_Reward_Table);
		this._matchChar.Clear();
	}

	public override void Data_Release() {
		Util.DicDeleteAll(ref this._dicMasterRewardCost);
		this._matchChar.Release();
	}

	public bool TryGetRewardCostMaster (int idxStage, out Master_RewardCostList lst) {
		return this._dicMasterRewardCost.TryGetValue(idxStage, out lst);
	}
	public bool TryGetRewardCostMasterByBoardIndex (int idxBoard, out Master_RewardCostList lst) {
		// Boards above 12 use the final stage's table (15) and all others the mid stage's (6). For
		// example, board 30 gives 15 and board 12 gives 6.
		int idxStage = idxBoard > c_MidRewardBoardIndex ? c_FinalRewardStage : c_MidRewardStage;
		return this.TryGetRewardCostMaster(idxStage, out lst);
	}

	/// <summary>
	/// Board to stage is a plain halving, so board 12 gives stage 6 and board 30 gives stage 15,
	/// the two special reward stages. Stars and quantity come from the current iUsedCostSum, which
	/// is also returned.
	/// </summary>
	public int GetRewardCostRankAndRewardQty(int idxBoard, out int idxStage, out int cntStar, out int rewardQty) {
		idxStage = idxBoard >> 1;
		this.CalcRewardCostRankAndRewardQty(idxStage, this.iUsedCostSum, out cntStar, out rewardQty);
		return this.iUsedCostSum;
	}
	/// <summary>
	/// Lower spending earns more stars. The defaults are 1 star and quantity 1 when the table or
	/// row is missing or empty. Otherwise, stars start at the entry count and quantity at the first
	/// entry's. Each following entry whose iBeginCost the sum reaches removes one star and takes
	/// its quantity, stopping at the first it does not reach, so entries must be in ascending cost
	/// order. With begin costs 0, 10, 20 and quantities 5, 3, 1, a sum of 15 gives 2 stars and
	/// quantity 3. The first entry's iBeginCost is never read.
	/// </summary>
	public void CalcRewardCostRankAndRewardQty (int idxStage, int iCostSum, out int cntStar, out int rewardQty) {
		cntStar = 1;
		rewardQty = 1;

		Master_RewardCostList lstCost;
		if (this._dicMasterRewardCost != null && this._dicMasterRewardCost.TryGetValue(idxStage, out lstCost)) {
			var iter = lstCost.data.GetEnumerator();
			if (iter.MoveNext()) {
				cntStar = lstCost.data.Count;
				rewardQty = iter.Current.iRewardQty;
				while (iter.MoveNext()) {
					var m = iter.Current;
					if (iCostSum < m.iBeginCost) {
						break;
					}
					--cntStar;
					rewardQty = m.iRewardQty;
				}
			}
		}
	}

	public bool IsExsitMatchChar () {
		return this._matchChar.IsExsitMatchChar();
	}
	/// <summary>
	/// Returns true when an opponent is already held. Otherwise it requests one, but only while the
	/// step is below 29, and returns false; the opponent arrives later through
	/// Recv_Rpy_SummonTraining_MatchUser.
	/// </summary>
	public bool CheckMatchUser () {
		if (this.IsExsitMatchChar()) {
			return true;
		}
		if (this.byMatchStep < Info_SummonTraining.MAX_SUMMONTRAINING_STEP-1) {
			NetManager_GS.instance.Send_Req_SummonTraining_MatchUser();
		}
		return false;
	}
	public MatchCharInfo GetMatchChar () {
		return this._matchChar;
	}
	public PlayerCharInfo CreateMatchCharInfo (int pid) {
		return this._matchChar.CreateMatchCharInfo(pid);
	}

	private void SetUserData(byte cntReset, byte stepMatch, int usedCost) {
		this.byResetCount = cntReset;
		this.SetBattleStep(stepMatch);
		this.SetUsedCostSum(usedCost);
	}

	private void SetBattleStep(byte byStep) {
		this.byMatchStep = byStep;
	}
	private void SetUsedCostSum(int usedCost) {
		this.iUsedCostSum = usedCost;
	}

	/// <summary>
	/// Returns false when the UID is not an owned card; otherwise checks the card's PID against the
	/// allowed list.
	/// </summary>
	public bool IsAvailableCard (long lUID) {
		var card = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByUID(lUID, true);
		if (card == null) {
			return false;
		}
		return this.IsAvailableCard(card.iPID);
	}
	public bool IsAvailableCard (int iPID) {
		// The list is null after a reset until the next Info reply, so every card is unavailable
		// in that window.
		return this._lstAvailableCardPID != null && this._lstAvailableCardPID.Contains(iPID);
	}

    public bool IsSceretStage () {
		return IsSceretStage (this.iStagePID);
    }
	/// <summary>
	/// Every third stage is secret, such as stages 3, 6 and 9.
	/// </summary>
	public static bool IsSceretStage (int idxStage) {
		return idxStage % 3 == 0;
	}

	public static bool IsFirstSceretStage (int idxStage) {
		// Only stage 3 qualifies as the first secret stage.
		return IsSceretStage(idxStage) ? idxStage / 3 == 1 : false;
	}

	public static bool IsMidRewardBoard (int idxBoard) {
		return idxBoard == c_MidRewardBoardIndex;
	}
	public static bool IsSpecialRewardBoard (int idxBoard) {
		return idxBoard == c_MidRewardBoardIndex || idxBoard == c_FinalRewardBoardIndex;
	}

	public static bool IsSpecialRewardStage (int idxStage) {
		return idxStage == c_MidRewardStage || idxStage == c_FinalRewardStage;
	}
	public static bool IsFinalRewardStage (int idxStage) {
		return idxStage == c_FinalRewardStage;
	}
	#endregion

	#region packets
	public void Recv_Rpy_SummonTraining_Info (Rpy_SummonTraining_Info rpy) {
		this.SetUserData(rpy.byResetCnt, rpy.byMatch_Step, rpy.iUsedCost);
		this._lstAvailableCardPID = rpy.lst_AvailableCardPID;

		this._matchChar.Clear();	// Next로 넘어왔을 때 MatchChar이 존재하면 안 된다.
	}

	public void Recv_Rpy_SummonTraining_MatchUser (Rpy_SummonTraining_MatchUser rpy) {
		this._matchChar.Recv_Rpy_SummonTraining_MatchUser(rpy);
	}

	public void Recv_Rpy_SummonTraining_Card_Summon (Rpy_SummonTraining_Card_Summon rpy) {
		this.iUsedCostSum = rpy.iUsed_SumCost;
	}

	public void Recv_Rpy_SummonTraining_Finish (Rpy_SummonTraining_Finish rpy) {
		this.SetBattleStep(rpy.byMatch_Step);
	}

	public void Recv_Rpy_SummonTraining_Reward (Rpy_SummonTraining_Reward rpy) {
		this.SetBattleStep(rpy.byMatch_Step);
		this._matchChar.Clear();
	}

	/// <summary>
	/// A reset zeroes the step and used cost and drops the opponent and allowed cards. Only the
	/// reset count comes from the reply.
	/// </summary>
	public void Recv_Rpy_SummonTraining_Reset (Rpy_SummonTraining_Reset rpy) {
		SetUserData(rpy.byResetCnt, 0, 0);
		this._matchChar.Clear();
		Util.ListDeleteAll(ref this._lstAvailableCardPID);
	}

	/// <summary>
	/// Purchase and billing replies update only the remaining reset count.
	/// </summary>
	public void Recv_Rpy_Market_Buy (Rpy_Market_Buy rpy) {
		this.byResetCount = rpy.bySummonTrainingResetCount;
	}
	public void Recv_Rpy_Taiwan_Billing_Finish(Rpy_Taiwan_Billing_Finish rpy) {
		this.byResetCount = rpy.byWarResetCount;
	}
	#endregion
}
