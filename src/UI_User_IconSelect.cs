/*
 * Builds one block of character icons of a single type, laid out in rows of five. SetIconSelect
 * sets the title for the type, sorts owned icons first and then by ascending PID, and creates one
 * line prefab per row. It then fills the row slots named User_Icon_0 to User_Icon_4 in sorted
 * order, and each UI_User_Icon handles its own click.
 */
using UnityEngine;
using System.Collections.Generic;
using SRNet;

public class UI_User_IconSelect : CachingMonoBehaviour
{
	[SerializeField]
	private UILabel Label_Title					= null;

	[SerializeField]
	private GameObject _prefabLine				= null;

	[SerializeField]
	private BoxCollider this_BoxCollider		= null;

	private ECHAR_ICON_TYPE _eIconType;
	//-----------------
	List<Transform> _lstLine = new List<Transform>();

	List<KeyValuePair<int, bool>> _lstIconPID = new List<KeyValuePair<int, bool>>();
	//----------------
	protected override void OnDestroy()
	{
		Label_Title				= null;
		_prefabLine				= null;
		this_BoxCollider		= null;

		Util.ListDeleteAll(_lstLine);
		_lstIconPID.Clear();
		_lstIconPID				= null;

		base.OnDestroy();
	}

	public void SetIconSelect(Dictionary<int, bool> lstIcon, ECHAR_ICON_TYPE icontype)
	{
		_eIconType = icontype;

		string strID = string.Empty;
		switch(_eIconType)
		{
		case ECHAR_ICON_TYPE.BASIC :		strID = "UserInfo8"; break;
		case ECHAR_ICON_TYPE.MY_CARD :	strID = "UserInfo9"; break;
		case ECHAR_ICON_TYPE.SPECIAL :	strID = "UserInfo15"; break;
		}
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title , strID);

		// With an empty dictionary, no rows are built and only the title is set.
		if(lstIcon.Count == 0)
			return ;

		_lstIconPID = new List<KeyValuePair<int, bool>>(lstIcon);
		_lstIconPID.Sort((KeyValuePair<int, bool> front , KeyValuePair<int, bool> back ) =>
                                 {
									//Have 된 항목 -> true.. // true가 있고 거짓이 있으면 true 가 우선 진행
									if( front.Value == true && back.Value == false )		return -1;
									if( front.Value == false && back.Value == true)			return 1 ;
									//? 보이는거 다 true or false일경우 -> 대소관계 -> << 순으로
									if( front.Key < back.Key  )								return -1;
									return 1;
                                 });

		// Rounds up to whole rows: 12 icons give 2 + 1 = 3 rows, while 10 give exactly 2.
		int idxLine = _lstIconPID.Count / 5  + (_lstIconPID.Count % 5 > 0 ? 1 : 0 );
		InitIconObjects( idxLine);
		SetIconObjects();
	}

	//전체 아이콘 수를 계산한 라인 갯수만큼 세엍ㅏ트
	private void InitIconObjects(int idxLine )
	{
		// The collider grows by 150 for each row beyond the first, matching the 150 row spacing
		// below.
		this_BoxCollider.size = new Vector3( this_BoxCollider.size.x, this_BoxCollider.size.y + 150 * (idxLine -1));

		// The title's current y is multiplied by the row count, so a title at 80 with 3 rows moves
		// to 240.
		this.Label_Title.transform.localPosition = new Vector3( 0 , this.Label_Title.transform.localPosition.y * idxLine );

		Transform transParent = cachingTR ;
		for(int i = 0 ; i < idxLine ; i ++ )
		{
			GameObject gLine = GameObject.Instantiate( _prefabLine ) as GameObject;
			Transform  transLine = gLine.transform;
			gLine.SetActive(true);

			gLine.name = "Line_" + i;

			transLine.parent = transParent;
			transLine.localScale = Vector3.one;

			if( i == 0 )
			{
				transLine.localPosition = new Vector3(0, this.Label_Title.transform.localPosition.y - 110f );
			}
			else
			{
				transLine.localPosition = new Vector3(0, _lstLine[i-1].localPosition.y -150f);
			}
			_lstLine.Add( transLine ) ;
		}
	}

	//각 라인 + 라인 내에 칸 : 시계방향 -> 오밸
	private void SetIconObjects()
	{
		int idxLine = 0;
		int idxQ = 0;
		Transform currLineTR = _lstLine[idxLine];
		foreach(KeyValuePair<int, bool> kvPair in _lstIconPID)
		{
			// The row changes whenever idxQ crosses a multiple of five. For example, icon 7 goes
			// to row 1, slot 2.
			if(idxLine != idxQ/5)
			{
				idxLine = idxQ / 5 ;
				currLineTR = _lstLine[idxLine];
			}

			int idxInLine = idxQ % 5 ;

			UI_User_Icon uiIcon = currLineTR.FindChild("User_Icon_"+idxInLine).GetComponent<UI_User_Icon>();

			// Slots are activated only when filled, so unused slots in the last row keep the
			// prefab's state.
			uiIcon.gameObject.SetActive(true);

			uiIcon.SetIconInfo(kvPair.Key, kvPair.Value, _eIconType);

			idxQ ++ ;
		}
	}
}
