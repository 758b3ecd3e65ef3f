using System.Collections.Generic;

public class Info_Statistics : InfoType
{
	public enum EINGAME_STATISTICS_TYPE
	{
		ECARD_SUMMON = 0,	//카드 소환.
		ECARD_USE_SKILL,	//카드 스킬 사용.
		EUSE_COST_TO_MANA,	//클라우드 사용하여 마나 충전한 횟수.
		ESPELL_USE,			//스펠 사용.
		ECARD_SPECIAL_SUMMON,//카드 특수 소환
		
		END
	}

	private Dictionary<byte, int> dicStatistics		= new Dictionary<byte, int>();

	public override	void	Data_Init()
	{
		dicStatistics = new Dictionary<byte, int>();
	}

	public override	void	Data_Release()
	{
		Util.DicDeleteAll(ref dicStatistics);
	}

	public void AddCounting(EINGAME_STATISTICS_TYPE _type, int _ivalue)
	{
		//배경지식 -> 에픽퀘스트중 통계 완료가 필요한 퀘스트 정보가 서버에 있으면 배경지식 클라에서 통계를 수행한다.
		Info_Quest.CQuestData qdata = MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.GetNowQuest();
		// Counts are kept only while a current quest has a mission mapped to this type. Actions at
		// any other time are dropped, not stored for later.
		if (qdata != null && qdata.iQuestPID > 0)
		{
			foreach(var missionpid in qdata.lstQuestMission)
			{
				EINGAME_STATISTICS_TYPE type = GetQuestNeedStatistics(missionpid.iQuestMissionPID);
				if(type == _type)
				{
					if (dicStatistics.ContainsKey((byte)_type))
						dicStatistics[(byte)_type] += _ivalue;
					else
						dicStatistics.Add((byte)_type, _ivalue);
					// The break makes each action count once, even if several missions of the
					// quest map to the same type.
					break;
				}
			}
		}
	}

	public List<SRNet.TQuestClientAct> GetCountResult()
	{
		List<SRNet.TQuestClientAct> countList = new List<SRNet.TQuestClientAct>();

		foreach (var key in dicStatistics)
		{
			SRNet.TQuestClientAct temp = new SRNet.TQuestClientAct
			{
				byType = key.Key,
				iCount = key.Value,
			};
			countList.Add(temp);
		}
		// Counts are cleared after reading, so each call reports only what happened since the
		// previous call.
		dicStatistics.Clear();	//클리어
		return countList;
	}

	//서버 에픽 수락 퀘중 카운팅 통계가 필요한 퀘스트를 따로 저장해 둠
	EINGAME_STATISTICS_TYPE GetQuestNeedStatistics(int _iQuestMissionPID)
	{
		switch (_iQuestMissionPID)
		{
			case 9001:
				return EINGAME_STATISTICS_TYPE.ECARD_SUMMON;
			case 9011:
				return EINGAME_STATISTICS_TYPE.ECARD_USE_SKILL;
			case 9005:
				return EINGAME_STATISTICS_TYPE.ESPELL_USE;
			case 9002:
				return EINGAME_STATISTICS_TYPE.EUSE_COST_TO_MANA;
			case 9016:
				return EINGAME_STATISTICS_TYPE.ECARD_SPECIAL_SUMMON;
		}

		// Mission PIDs not listed here map to END.
		return EINGAME_STATISTICS_TYPE.END;
	}
}
