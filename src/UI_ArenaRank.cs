using UnityEngine;

public class UI_ArenaRank : CachingMonoBehaviour {
	[SerializeField] UISprite[]		_Sprite_Rank_I;
	[SerializeField] UISprite		_Sprite_Rank_V;
	[SerializeField] UISprite		_Sprite_Rank_X;
	
	/// <summary>
	/// Glyph offsets: atlas sprite width times the matching ratio, set in Init; a width of 50 with
	/// I_RATIO 0.4 gives 20.
	/// </summary>
	private float IMG_I_WIDTH_RATIO;
	private float IMG_V_WIDTH_RATIO;
	private float IMG_X_WIDTH_RATIO;
	
	/// <summary>
	/// Sprite names are COMMON_IMG_NAME, then the glyph prefix, then the colour, e.g.
	/// piece_arena_number_v_silver.
	/// </summary>
	private readonly string COMMON_IMG_NAME = "piece_arena_number_";
	private readonly string IMG_I = "i_";
	private readonly string IMG_V = "v_";
	private readonly string IMG_X = "x_";
	
	private readonly string IMG_UNRANK = "unrank";
	private readonly string IMG_BRONZE = "bronze";
	private readonly string IMG_SILVER = "silver";
	private readonly string IMG_GOLD = "gold";
	private readonly string IMG_WHITE = "white";
	
	public float I_RATIO = 0.4f;
	public float V_RATIO = 0.18f;
	public float X_RATIO = 0.18f;
	/// <summary>
	/// Added once per offset, however many widths the offset spans.
	/// </summary>
	public float IMG_GAP = 0.1f;
    public float IMG_SCALE = 1f;

	/// <summary>
	/// Depth of the nearest UISprite parent; Reset stacks the glyphs above it.
	/// </summary>
	private int _WidgetDepth;
	
	public byte TestRank;

	private bool bInit = false;
	public bool initialized {
		get { return bInit; }
	}
	
	// Use this for initialization
	public void Init () {
        // Set first; SetRank calls Init only while this is false.
        bInit = true;
		
		IMG_I_WIDTH_RATIO = (float)_Sprite_Rank_I[0].GetAtlasSprite().width * I_RATIO;
		IMG_V_WIDTH_RATIO = (float)_Sprite_Rank_V.GetAtlasSprite().width * V_RATIO;
		IMG_X_WIDTH_RATIO = (float)_Sprite_Rank_X.GetAtlasSprite().width * X_RATIO;
		
		// Searches from this GameObject upward; without a UISprite, _WidgetDepth stays 0 and an
		// error is logged.
		UISprite sprite = NGUITools.FindInParents<UISprite>(cachingGO);
		if (sprite != null) {
			_WidgetDepth = sprite.depth;
		} else {
			Debug.LogError("Widget Parents Not Found! Check Please");
		}
	}

	protected override void OnDestroy ()
	{
		for(int i =0; i < _Sprite_Rank_I.Length; i++)
			_Sprite_Rank_I[i] = null;

		_Sprite_Rank_V = null;
		_Sprite_Rank_X = null;
		base.OnDestroy();
	}
	
	private void Reset() {
		int depth = _WidgetDepth ;
		for (int i=0; i < _Sprite_Rank_I.Length; i++)
		{
			_Sprite_Rank_I[i].cachedTransform.localPosition = Vector3.zero;
			_Sprite_Rank_I[i].depth = ++depth;
			// Every glyph is hidden at the origin; SetPosition shows only the ones a layout uses.
			_Sprite_Rank_I[i].cachedGameObject.SetActive(false);
		}
		
		_Sprite_Rank_V.cachedTransform.localPosition = Vector3.zero;
		_Sprite_Rank_V.depth = ++depth ;
		_Sprite_Rank_V.cachedGameObject.SetActive(false);
		
		_Sprite_Rank_X.cachedTransform.localPosition = Vector3.zero;
		_Sprite_Rank_X.depth = ++depth;
		_Sprite_Rank_X.cachedGameObject.SetActive(false);
	}
	
	// 스케일 조정
    private void SetImageScale() {
        // IMG_SCALE persists, so a later SetRank(rank) reuses the scale of the last SetRank(rank,
        // scale).
        cachingTR.localScale = Vector3.one * IMG_SCALE;
    }

    // 서브 이미지 컬러 조정
	private void SetGradeImageColor(byte rank) {
		// Colour follows the rank, not the tier: 1-4 and 17-19 gold, 5-16 white, 20-22 silver,
		// 23-25 bronze, anything else unrank.
		switch (rank) {
			case 1: case 2: case 3: case 4: case 17: case 18: case 19:
					ChangeImage(IMG_GOLD);
					break;
			case 5: case 6: case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: case 15: case 16:
					ChangeImage(IMG_WHITE);
					break;
			case 20: case 21: case 22:
					ChangeImage(IMG_SILVER);
					break;
			case 23: case 24: case 25:
					ChangeImage(IMG_BRONZE);
					break;
			default:
					ChangeImage(IMG_UNRANK);
					break;
		}
	}
	
	private void ChangeImage(string imgrank) {
		for (int i = 0; i < _Sprite_Rank_I.Length; i++) {
			_Sprite_Rank_I[i].spriteName = COMMON_IMG_NAME + IMG_I + imgrank;
		}
		
		_Sprite_Rank_V.spriteName = COMMON_IMG_NAME + IMG_V + imgrank;
		_Sprite_Rank_X.spriteName = COMMON_IMG_NAME + IMG_X + imgrank;
	}

	// 이미지 위치 제어
	private void SetPosition(UISprite sprite, Vector3 resultPos) {
		sprite.cachedTransform.localPosition = resultPos;
		sprite.cachedGameObject.SetActive(true);
	}

    public void SetRank(byte rank, float scale)
    {
        IMG_SCALE = scale;
        SetRank(rank);
    }

	public byte GetRankLevel(byte rank)
	{
		// rank is 1-based: rank 1 reads the first ListArenaRewardData entry, so rank must be at
		// least 1 and within the list.
		return  MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[rank - 1].TearLevel;
	}
	
	public void SetRank(byte rank) {
		if (!initialized)
		{
			Init();
		}
		
		// Reset must come first, because each layout below reads positions it expects to be zero.
		Reset();
        SetImageScale();
		SetGradeImageColor(rank);
		
		// TearLevel 1 to 10 picks the numeral to lay out; any other level leaves every glyph
		// hidden.
		switch (GetRankLevel(rank)) {
			case 01: SetPosition(_Sprite_Rank_I[0], Vector3.zero);
				break;
			case 02:
				Vector3 changedResultI_2_3 = _Sprite_Rank_I[0].cachedTransform.localPosition;
				Vector3 resultPosI_2_3 = new Vector3(changedResultI_2_3.x - IMG_I_WIDTH_RATIO - IMG_GAP, changedResultI_2_3.y, changedResultI_2_3.z);
				SetPosition(_Sprite_Rank_I[0], resultPosI_2_3);
				
				Vector3 changedResultI_2_4 = _Sprite_Rank_I[1].cachedTransform.localPosition;
				Vector3 resultPosI_2_4 = new Vector3(changedResultI_2_4.x + IMG_I_WIDTH_RATIO + IMG_GAP, changedResultI_2_4.y, changedResultI_2_4.z);
				SetPosition(_Sprite_Rank_I[1], resultPosI_2_4);
				break;
			case 03:
				Vector3 changedResultI_3_4 = _Sprite_Rank_I[0].cachedTransform.localPosition;
				Vector3 resultPosI_3_4 = new Vector3(changedResultI_3_4.x - (IMG_I_WIDTH_RATIO * 2) - IMG_GAP, changedResultI_3_4.y, changedResultI_3_4.z);
				SetPosition(_Sprite_Rank_I[0], resultPosI_3_4);
				
				SetPosition(_Sprite_Rank_I[1], Vector3.zero);
				
				Vector3 changedResultI_3_2 = _Sprite_Rank_I[2].cachedTransform.localPosition;
				Vector3 resultPosI_3_2 = new Vector3(changedResultI_3_2.x + (IMG_I_WIDTH_RATIO * 2) + IMG_GAP, changedResultI_3_2.y, changedResultI_3_2.z);
				SetPosition(_Sprite_Rank_I[2], resultPosI_3_2);
				break;
			case 04:
				Vector3 changedResultV_4_5 = _Sprite_Rank_I[0].cachedTransform.localPosition;
				Vector3 resultPosV_4_5 = new Vector3(changedResultV_4_5.x - IMG_I_WIDTH_RATIO - IMG_GAP, changedResultV_4_5.y, changedResultV_4_5.z);
				SetPosition(_Sprite_Rank_I[0], resultPosV_4_5);
				
				Vector3 changedResultV_4_4 = _Sprite_Rank_V.cachedTransform.localPosition;
				Vector3 resultPosV_4_4 = new Vector3(changedResultV_4_4.x + IMG_V_WIDTH_RATIO + IMG_GAP, changedResultV_4_4.y, changedResultV_4_4.z);
				SetPosition(_Sprite_Rank_V, resultPosV_4_4);
				break;
			case 05: SetPosition(_Sprite_Rank_V, Vector3.zero);
				break;
			case 06:
				Vector3 changedResultV_6_4 = _Sprite_Rank_V.cachedTransform.localPosition;
				Vector3 resultPosV_6_4 = new Vector3(changedResultV_6_4.x - IMG_V_WIDTH_RATIO - IMG_GAP, changedResultV_6_4.y, changedResultV_6_4.z);
				SetPosition(_Sprite_Rank_V, resultPosV_6_4);
				
				Vector3 changedResultI_7_1 = _Sprite_Rank_I[0].cachedTransform.localPosition;
				Vector3 resultPosI_7_1 = new Vector3(changedResultI_7_1.x + IMG_I_WIDTH_RATIO + IMG_GAP, changedResultI_7_1.y, changedResultI_7_1.z);
				SetPosition(_Sprite_Rank_I[0], resultPosI_7_1);
				break;
			case 07:
				Vector3 changedResultV_7_4 = _Sprite_Rank_V.cachedTransform.localPosition;
				Vector3 resultPosV_7_4 = new Vector3(changedResultV_7_4.x - IMG_V_WIDTH_RATIO - IMG_GAP, changedResultV_7_4.y, changedResultV_7_4.z);
				SetPosition(_Sprite_Rank_V, resultPosV_7_4);
				
				Vector3 changedResultI_7_2 = _Sprite_Rank_I[0].cachedTransform.localPosition;
				Vector3 resultPosI_7_2 = new Vector3(changedResultI_7_2.x + IMG_I_WIDTH_RATIO + IMG_GAP, changedResultI_7_2.y, changedResultI_7_2.z);
				SetPosition(_Sprite_Rank_I[0], resultPosI_7_2);
				
				Vector3 changedResultI_7_3 = _Sprite_Rank_I[1].cachedTransform.localPosition;
				// VII: V on the left, then I[0] at w + gap and I[1] at 2w + gap, e.g. 20.1 and
				// 40.1 with w 20 and gap 0.1.
				Vector3 resultPosI_7_3 = new Vector3(changedResultI_7_3.x + IMG_I_WIDTH_RATIO * 2 + IMG_GAP, changedResultI_7_3.y, changedResultI_7_3.z);
				SetPosition(_Sprite_Rank_I[1], resultPosI_7_3);
				break;
			case 08:
				Vector3 changedResultV_8_4 = _Sprite_Rank_V.cachedTransform.localPosition;
				Vector3 resultPosV_8_4 = new Vector3(changedResultV_8_4.x - IMG_V_WIDTH_RATIO - IMG_GAP, changedResultV_8_4.y, changedResultV_8_4.z);
				SetPosition(_Sprite_Rank_V, resultPosV_8_4);
				
				Vector3 changedResultI_8_1 = _Sprite_Rank_I[0].cachedTransform.localPosition;
				Vector3 resultPosI_8_1 = new Vector3(changedResultI_8_1.x + IMG_I_WIDTH_RATIO + IMG_GAP, changedResultI_8_1.y, changedResultI_8_1.z);
				SetPosition(_Sprite_Rank_I[0], resultPosI_8_1);
				
				Vector3 changedResultI_8_2 = _Sprite_Rank_I[1].cachedTransform.localPosition;
				Vector3 resultPosI_8_2 = new Vector3(changedResultI_8_2.x + IMG_I_WIDTH_RATIO * 2 + IMG_GAP, changedResultI_8_2.y, changedResultI_8_2.z);
				SetPosition(_Sprite_Rank_I[1], resultPosI_8_2);
				
				Vector3 changedResultI_8_3 = _Sprite_Rank_I[2].cachedTransform.localPosition;
				Vector3 resultPosI_8_3 = new Vector3(changedResultI_8_3.x + IMG_I_WIDTH_RATIO * 3 + IMG_GAP, changedResultI_8_3.y, changedResultI_8_3.z);
				SetPosition(_Sprite_Rank_I[2], resultPosI_8_3);
				break;
			case 09:
				Vector3 changedResultI_9_10 = _Sprite_Rank_I[0].cachedTransform.localPosition;
				// IX mirrors IV, with the X offset on the right.
				Vector3 resultPosI_9_10 = new Vector3(changedResultI_9_10.x - IMG_I_WIDTH_RATIO - IMG_GAP, changedResultI_9_10.y, changedResultI_9_10.z);
				SetPosition(_Sprite_Rank_I[0], resultPosI_9_10);
				
				Vector3 changedResultX_9_10 = _Sprite_Rank_X.cachedTransform.localPosition;
				Vector3 resultPosX_9_10 = new Vector3(changedResultX_9_10.x + IMG_X_WIDTH_RATIO + IMG_GAP, changedResultX_9_10.y, changedResultX_9_10.z);
				SetPosition(_Sprite_Rank_X, resultPosX_9_10);
				break;
			// X alone is centred at the origin.
			case 10: SetPosition(_Sprite_Rank_X, Vector3.zero);
				break;
		}
	}
}
