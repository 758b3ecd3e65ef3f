/*
 * Holds the colors used to tint characters: one per DAMAGE_COLOR value, plus an invincible-state
 * color and a freeze-before color. A lazily built single instance first sets hard-coded defaults,
 * then overwrites them from the Tables/CharColors CSV when that asset loads. UnLoad drops the
 * instance, so the next getter rebuilds it and reads the table again.
 */
using UnityEngine;

public class CharColors {

	public enum DAMAGE_COLOR {
		NONE = 0 ,
		WHITE ,
		BLACK ,
		RED ,
		GREEN ,
		BLUE ,
	}

	Color[] _damageColors;
	Color _invincibleColor = Color.yellow;
	Color _freezeBeforeColor = Color.blue;

	CharColors() {
		Init();
	}

	static CharColors This = null;
	static bool CheckThis() {
		if( This == null ) {
			This = new CharColors();	
		}

		return !( This == null );   
	}

	public static void PreLoad() {
		CheckThis();
	}

	public static void UnLoad() {
		if( This != null ) {
			This.CleanUp();			
			This = null;
		}
	}

	public static Color GetDamageColor( DAMAGE_COLOR dmgColor ) {
		CheckThis();
		return This.getDamageColor( dmgColor );
	}

	public static Color GetInvincibleStateColor() {
		CheckThis();
		return This.invincibleColor;
	}

	public static Color GetFreezeBeforeColor() {
		CheckThis();
		return This.freezeBeforeColor;
	}

	public Color invincibleColor { get { return _invincibleColor; } }
	public Color freezeBeforeColor { get { return _freezeBeforeColor; } }

	
	void CleanUp() {
		_damageColors = null;
	}

	void Init() {

		// fill defaults
		int len = System.Enum.GetValues( typeof(DAMAGE_COLOR) ).Length;
		_damageColors = new Color[ len ];

		_invincibleColor = Color.yellow;
		_freezeBeforeColor = Color.blue;

		_damageColors[ 0 ] = Color.clear;			
		_damageColors[ 1 ] = Color.white;
		_damageColors[ 2 ] = Color.black;
		_damageColors[ 3 ] = new Color( 1.0f , 0.2f , 0.2f , 1.0f );
		_damageColors[ 4 ] = Color.green;
		_damageColors[ 5 ] = new Color( 0.0f , 0.3f , 1.0f , 1.0f );
		
		TextAsset txt = SR_Global.Resource_LoadText( "Tables/CharColors" );
		if( txt != null ) {
			string[,] csv = CSVReader.SplitCsvGrid( txt.text );

			int colWidth = Mathf.Min( 4 , csv.GetUpperBound( 0 ) );
			int rowsLen = csv.GetUpperBound( 1 );

			// Row 0 of the table is the invincible color, row 1 the freeze-before color, and the
			// rows after them are damage colors in enum order.
			int irow = 0;
			parseAndFillColor( csv , irow , colWidth , ref _invincibleColor );
			++irow;

			parseAndFillColor( csv , irow , colWidth , ref _freezeBeforeColor );
			++irow;

			int startRowIndex = irow;
			// The clamp keeps writes inside the damage array: with six enum values and enough
			// rows, rows 2 to 7 fill indices 0 to 5, while a shorter table leaves the remaining
			// defaults untouched.
			int endRow = Mathf.Min( irow + len , rowsLen );
			Color workColor = Color.clear;
			for( ; irow < endRow ; ++irow ) {
				int index = irow - startRowIndex;

				parseAndFillColor( csv , irow , colWidth , ref workColor );
				_damageColors[ index ] = workColor;
			}

		}
	}

	void parseAndFillColor( string[,] grid , int irow , int iWidth , ref Color destColor ) {
		float[] workCol = new float[ 4 ];
		// Columns that aren't read stay 0, so a row read with three columns gives alpha 0. A
		// non-numeric cell makes float.Parse throw.
		for( int col = 0 ; col < iWidth ; ++col ) {
			workCol[ col ] = float.Parse( grid[ col , irow ] , System.Globalization.CultureInfo.InvariantCulture );
		}

		destColor.r = workCol[ 0 ];
		destColor.g = workCol[ 1 ];
		destColor.b = workCol[ 2 ];
		destColor.a = workCol[ 3 ];
	}

	Color getDamageColor( DAMAGE_COLOR dmgColor ) {
		int index = (int)dmgColor;
		// Out-of-range values, such as an integer cast past BLUE, fall back to Color.clear.
		if( index >= 0 && index < _damageColors.Length ) {
			return _damageColors[ index ];
		}

		return Color.clear; // default
	}
}
