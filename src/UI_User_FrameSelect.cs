/*
 * Builds one block of frame choices, either owned or not owned. SetFrameList stores the frame
 * PIDs, grows the collider and raises the title by the frame count, then instantiates one prefab
 * per frame, stacked downward. Each click handler recovers its index from the object's name, then
 * shows the item description as a toast for an unowned frame or sends a frame change request for
 * an owned one.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_User_FrameSelect : CachingMonoBehaviour
{
	private const byte ICON_CHANGE_FRAME	= 1;

	[SerializeField]
	private UILabel Label_Title				= null;

	[SerializeField]
	private BoxCollider Box_thisObject		= null;
	
	[SerializeField]
	private GameObject	_prefabFrame		= null ;
	//--------------------------
	private bool _bIsHave = false;
	List<int>	_lstFramePID = new List<int>();

	//closeup용 벡터3 기억 리스트
	List<Vector3> lstVect = new List<Vector3>();

	protected override void OnDestroy()
	{
		Label_Title		= null;
		Box_thisObject	= null;
		_prefabFrame		= null ;

		Util.ListDeleteAll(_lstFramePID);
		Util.ListDeleteAll(lstVect);

		base.OnDestroy();
	}

	public void SetFrameList(List<int> lstFrame, bool bHave)
	{
		_lstFramePID = lstFrame;

		// The collider grows by 150 for each frame beyond the first, which matches the 150 spacing
		// below. For example, 3 frames add 300.
		this.Box_thisObject.size = new Vector3(this.Box_thisObject.size.x, 
			this.Box_thisObject.size.y + 150 * (_lstFramePID.Count - 1));

		//타이틀 위치값 조정
		this.Label_Title.transform.localPosition = new Vector3(0, 80 * _lstFramePID.Count);
		
		_bIsHave = bHave;

		//타이틀 세팅
		string transID = bHave ? "UserInfo10" : "UserInfo11";

		MonoSingleton<Info_Manager>.instance.String.SetLabel( Label_Title , transID);
		//오브젝트 생성
		SetFrameObject();
	}

	private void SetFrameObject()
	{
		lstVect.Clear();

		Transform transSelfTR = cachingTR ;
		for(int i = 0 ; i < _lstFramePID.Count ; i++)
		{
			GameObject gFrameObject = GameObject.Instantiate( _prefabFrame ) as GameObject;
			Transform transTR = gFrameObject.transform ;
			gFrameObject.SetActive(true);

			// The "Frame_" prefix is six characters, which OnClickFrame strips with Substring(6)
			// to recover i. The name and the index into _lstFramePID must stay in step.
			gFrameObject.name = "Frame_" + i;
			transTR.parent = transSelfTR;
			transTR.localScale = Vector3.one;

			if(i == 0)
			{
				// The first frame sits 110 below the title and each later one 150 below the
				// previous. With the title at 240, frames land at 130, -20 and -170.
				transTR.localPosition = new Vector3(0, this.Label_Title.transform.localPosition.y - 110f );
				lstVect.Add(transTR.localPosition);
			}
			else
			{
				transTR.localPosition = new Vector3(0, lstVect[i-1].y - 150f);
				lstVect.Add(transTR.localPosition);
			}

			UILabel labelName = transTR.FindChild("Label_Name").GetComponent<UILabel>();
			UITexture Tex_BorderName = transTR.FindChild("Tex_Frame").GetComponent<UITexture>();
			UIButton btn = transTR.GetComponent<UIButton>();			
			// In the not-owned block, every frame's texture and label are drawn at half alpha.
			if(!_bIsHave)
			{
				Tex_BorderName.alpha = 0.5f;
				labelName.alpha = 0.5f;
			}
			else		
			{
				Tex_BorderName.alpha = 1f;
				labelName.alpha = 1f;
			}
	
			btn.onClick.Add( new EventDelegate( () => { OnClickFrame( gFrameObject ) ; }) );
			IconUtil.SetItemIcon(Tex_BorderName,null, _lstFramePID[i], labelName, null);
			gFrameObject.SetActive(true);
		}
	}

	public void OnClickFrame( GameObject _gClickObject )
	{
		string strName = _gClickObject.name.Substring(6);
		int iNameidx = System.Convert.ToInt32(strName);

		// Ownership is checked against the user data for each click, not taken from _bIsHave.
		if(!MonoSingleton<Info_Manager>.instance.User.HaveCharFrameIcon(_lstFramePID[ iNameidx]))
		{
			Info_Item.Master_Item itemData = MonoSingleton<Info_Manager>.instance.Item.FindItem(_lstFramePID[iNameidx]);

			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg(itemData.Description_Stat, 0.5f);
		}
		else
		{
			//요청
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Icon_Change(ICON_CHANGE_FRAME, 0,  _lstFramePID[iNameidx] );
		}
	}
}
