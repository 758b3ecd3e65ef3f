/*
 * Builds an NGUI dropdown. The first click creates a child list of item buttons from items, and
 * later clicks open or close it. Pressing an item stores its iKey in iLastSelectKey, writes its
 * localized name to Label_FilterName and runs onChange. Names come from the Info_Manager string
 * table, keyed by strStringData. lstFilterItemLabel follows the order of items, so one index
 * addresses both.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFilter : MonoBehaviour
{

	[System.Serializable]
	public struct FilterData
	{
		/// <summary>
		/// Identifies the entry on selection; pressing an item whose key is -1 neither selects it
		/// nor runs onChange.
		/// </summary>
		public int iKey;
		public string strName;

		public string strStringData;
	}

	[HideInInspector][SerializeField] public UIFilter	this_Filter;
	[SerializeField][HideInInspector] private Transform trans_This;

    [SerializeField]
    public UILabel Label_FilterName;
    [SerializeField]
    public UISprite Sprite_Background;
    [SerializeField]
    public BoxCollider box_Filter;
    
	public GameObject mFilterList;

	public string FilterItemSprite;
	/// <summary>
	/// Key of the current selection; OnEnable writes the name of the item with this key into the
	/// caption.
	/// </summary>
	public int iLastSelectKey;

	public UIAtlas atlas;

	public List<EventDelegate> onChange = new List<EventDelegate> ();

	public List<FilterData> items = new List<FilterData> ();

	/// <summary>
	/// Labels of the built list, one per item in items order; empty until CheckFilterItemLabel
	/// builds the list.
	/// </summary>
	[SerializeField][HideInInspector] List<UILabel> lstFilterItemLabel = new List<UILabel> ();

	void Awake()
	{
		trans_This = this.transform;
		this_Filter = this;
		
		// Runs only when an Info_String object exists in the scene; here strName itself is the
		// lookup key, and each struct element is copied, changed and written back.
		if( FindObjectOfType<Info_String>() != null )
		{
			for( int i=0; i<items.Count; i++ )
			{
				FilterData tT = items[ i ];
				tT.strName = MonoSingleton<Info_Manager>.instance.String.GetString( tT.strName );
				items[ i ] = tT;
			}
		}		
	}
	
	void OnDestroy()
	{
		Util.ListDeleteAll<EventDelegate> (onChange);
		Util.ListDeleteAll<FilterData> (items);
		this.this_Filter = null;

		UILabel[] aTobjs = this.lstFilterItemLabel.ToArray ();
		for (int i = 0; i < aTobjs.Length; i++) {
			if( aTobjs[i] == null )
				continue;
			aTobjs[i] = null;
		}
		Util.ListDeleteAll<UILabel> (lstFilterItemLabel);
		
		this.trans_This = null;
		this.Label_FilterName = null;
		this.Sprite_Background = null;
		this.box_Filter = null;
		this.mFilterList = null;
		this.atlas = null;
	}

	void OnEnable()
	{
		for(int i=0; i<items.Count; i++)
		{
			FilterData tT = items[ i ];
			tT.strName = MonoSingleton<Info_Manager>.instance.String.GetString( tT.strStringData );
			items[ i ] = tT;

			if( lstFilterItemLabel.Count > i )
			{
				lstFilterItemLabel[ i ].text = tT.strName;
			}
		}

		// If no item has iLastSelectKey, Find returns a default FilterData and the caption gets
		// its null strName.
		string	strName = items.Find( item => item.iKey == iLastSelectKey ).strName;
		Label_FilterName.text = strName;
	}	

	void OnDisable()
	{
		// When no list was built on this call, an existing list is closed.
		if( CheckFilterItemLabel() == false )
		{
			SetOnOff(false);
		}
	}

	public void InitFilter( int idxSelFilter = 0 )
	{
		// Items must hold at least one entry; the index is clamped into range, so 20 on a
		// five-item list selects index 4.
		idxSelFilter = Mathf.Clamp( idxSelFilter, 0, items.Count - 1 );
		OnSelectItem( items[ idxSelFilter ].iKey );
	}

	bool CheckFilterItemLabel()
	{
		bool	bResult = false;

		// Builds only once, while the filter is enabled and active and items is non-empty; returns
		// true only on the call that built the list.
		if( enabled == true && NGUITools.GetActive(gameObject) &&
		    mFilterList == null && items.Count > 0 )
		{
			mFilterList = new GameObject("Filter_List");
			mFilterList.layer = this.gameObject.layer;
			Transform	trans_List = mFilterList.transform;
			trans_List.parent = this.trans_This;
			// The list starts 5 units above the bottom of the background; with a background height
			// of 40 its origin is at y -35.
			trans_List.localPosition = new Vector3( 0, -( Sprite_Background.height - 5 ) );
			trans_List.localRotation = Quaternion.identity;
			trans_List.localScale = Vector3.one;

			Vector3		vecFilterPos = Vector3.zero;
			int			iCol = 1;
			for( int i=0; i<items.Count; i++ )
			{
				// Items from index 9 on start a second column back at the top.
				if( i == 9 )
				{
					vecFilterPos.y = 0;
					iCol++;
				}

				// OnItemPress parses the index back out of this name, so the two formats must stay
				// in step.
				GameObject	goItem = new GameObject(string.Format("Filter_{0}", i));
				goItem.layer = this.trans_This.gameObject.layer;
				Transform	trans_Item = goItem.transform;
				trans_Item.parent = trans_List;
				trans_Item.localPosition = vecFilterPos;
				trans_Item.localRotation = Quaternion.identity;
				trans_Item.localScale = Vector3.one;

				GameObject	goLabel = new GameObject("Label_Text");
				goLabel.layer = this.trans_This.gameObject.layer;
				Transform	trans_Label = goLabel.transform;
				trans_Label.parent = trans_Item;
				trans_Label.localPosition = Vector3.zero;
				trans_Label.localRotation = Quaternion.identity;
				trans_Label.localScale = Vector3.one;

				UILabel		clone_Label = goLabel.AddComponent<UILabel>();
				clone_Label.ambigiousFont = this.Label_FilterName.ambigiousFont;
				clone_Label.overflowMethod = this.Label_FilterName.overflowMethod;
				clone_Label.fontSize = this.Label_FilterName.fontSize;
				clone_Label.fontStyle = this.Label_FilterName.fontStyle;
				clone_Label.SetDimensions((int)this.Label_FilterName.localSize.x, (int)this.Label_FilterName.localSize.y);

				if( FindObjectOfType<Info_String>() == null )
					clone_Label.text = items[ i ].strName;

				else
					clone_Label.text = MonoSingleton<Info_Manager>.instance.String.GetString( items[ i ].strStringData );
				clone_Label.depth = this.Label_FilterName.depth;

				UISprite	sprite_Back = goItem.AddComponent<UISprite> ();
				sprite_Back.SetDimensions( this.Sprite_Background.width, this.Sprite_Background.height - 10 );
				sprite_Back.atlas = this.atlas;
				sprite_Back.type = UIBasicSprite.Type.Sliced;
				sprite_Back.spriteName = FilterItemSprite;
				sprite_Back.autoResizeBoxCollider = true;
				sprite_Back.depth = this.Sprite_Background.depth;

				BoxCollider	box_Item = goItem.AddComponent<BoxCollider> ();
				box_Item.size = new Vector3( sprite_Back.width, sprite_Back.height );

				// The first column sits at x 0; every item from index 9 onward is offset by one
				// background width.
				if( iCol <= 1 ) trans_Item.localPosition = new Vector3( 0, trans_Item.localPosition.y );
				else {
					int	iWidth = (int)this.Sprite_Background.width;
					trans_Item.localPosition = new Vector3( iWidth, trans_Item.localPosition.y );
				}
				// Rows step down by the item height, which is the background height minus 10: a
				// height of 40 gives rows at y 0, -30, -60 in each column.
				vecFilterPos.y = vecFilterPos.y - sprite_Back.height;

				UIEventListener tObj = goItem.AddComponent<UIEventListener>();
				tObj.onPress = OnItemPress;
				tObj.onClick = OnItemClick;

				UIButtonScale	tScale = goItem.AddComponent<UIButtonScale>();
				tScale.tweenTarget = goItem.transform;
				tScale.hover = new Vector3(1.1f,1.1f,1.1f);
				tScale.pressed = Vector3.one;
				
				lstFilterItemLabel.Add(clone_Label);
			}

			bResult = true;
		}

		return bResult;
	}
		
	void OnClick()
	{
		// The first click builds the list and leaves it open; later clicks toggle it.
		if( CheckFilterItemLabel() == true ) {}
		else
		{
			SetOnOff( (mFilterList.activeSelf == false) );
		}
	}

	void OnItemPress( GameObject go, bool isPressed )
	{
		if( isPressed == true )
		{
			int	idxFilter = System.Convert.ToInt32( go.name.Replace("Filter_", string.Empty) );
			int	iKey = items[ idxFilter ].iKey;
			if( iKey == -1 ) {}
			else
			{
				OnSelectItem( iKey );
				// onChange runs after iLastSelectKey and the caption are updated, so handlers can
				// read the new selection.
				if( EventDelegate.IsValid(onChange) ) EventDelegate.Execute(onChange);
			}
		}
	}
	
	void OnItemClick( GameObject go )
	{
		// Press selects and click closes, so one tap both picks the item and hides the list.
		SetOnOff(false);
	}

	public void SetOnOff( bool _bOpen )
	{
		if( mFilterList != null )
		{
			mFilterList.SetActive( _bOpen );
		}
	}

	void OnSelect( bool isSelected )
	{
		if( isSelected == false )
		{
			SetOnOff(false);
		}
	}

	// 필터 이름 변경
	void OnSelectItem( int iSelectKey )
	{
		iLastSelectKey = iSelectKey;

		for(int i=0; i<items.Count; i++)
		{
			FilterData tT = items[ i ];
			tT.strName = MonoSingleton<Info_Manager>.instance.String.GetString( items[ i ].strStringData );
			items[ i ] = tT;
		}
		Label_FilterName.text = items.Find( item => item.iKey == iSelectKey ).strName;

		int	iIdx = 0;
		// When the selected item is not the first one, the first label is rewritten once it
		// exists; the list is built here first when the filter is active and enabled.
		if (items.FindIndex (item => item.iKey == iSelectKey) != 0) 
		{
			if( lstFilterItemLabel.Count == 0 )
			{
				CheckFilterItemLabel();
				SetOnOff(false);
			}

			if( lstFilterItemLabel.Count > 0 )
				lstFilterItemLabel[ 0 ].text = items[ 0 ].strName;
			iIdx = 1;
		}
		else
		{
			iIdx = 0;
		}
					
		// 기타 다른 값들 변경
		for( int i=iIdx; i<lstFilterItemLabel.Count; i++ )
		{					
			// The label of the selected item keeps its text; every other built label gets its
			// item's name.
			if( items[ i ].iKey != iSelectKey )
				lstFilterItemLabel[ i ].text = items[ i ].strName;
		}		
	}
}
