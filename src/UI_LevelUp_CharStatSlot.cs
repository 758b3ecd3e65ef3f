using UnityEngine;

/// <summary>
/// Level Up UI에서 증강 및 각성시 이전,이후 Stat 정보 표기 object
/// </summary>
public class UI_LevelUp_CharStatSlot : CachingMonoBehaviour
{
	[SerializeField]
    private UILabel Label_src;	// 증강 이전 Stat 잔
	[SerializeField]
    private UILabel Label_dest;	// 증강 이후 Stat 잔
	[SerializeField]
    private UILabel Label_increase;	// 증강 이후 Stat 증가 잔

	protected override void OnDestroy()
	{
		Label_src = null;
		Label_dest = null;
		Label_increase = null;
		
		base.OnDestroy();
	}

	public void SetStatLabel(int isrcStat, int idestStat, int iIncrease = 0)
	{
		Label_src.text = isrcStat.ToString();
		Label_dest.text = idestStat.ToString();

		// Label_increase is optional, so slots such as battle power can leave it empty.
		if(Label_increase != null)
		{
			if (iIncrease > 0)
			{
				Label_increase.text = string.Format("(+{0})", iIncrease);
			}
			else
			{
				Label_increase.text = string.Empty;
			}
		}
	}
}
