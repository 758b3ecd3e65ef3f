using System.Collections.Generic;

/// <summary>
/// 강화 포인트 게이지바
/// </summary>
public class UI_ItemEnhance_ItemProgressiveUse : UI_ItemProgressiveUse
{
	public delegate void FuncRefresh( int iEnhancePoint );

	private FuncRefresh				_funcRefresh	= null;
	private Queue<int>				_queEnhancePointSection = null;

	// 현재 구간 시작 값
	private int						_iStartEnhancePoint = 0;
	// 현재 구간 종료 값
	//	여기에 도달하면 Refresh 호출
	private int						_iEndEnhancePoint = 0;

	/// <summary>
	/// 구간 시작값
	/// </summary>
	protected override int iSectionStartValue	{ get { return _iStartEnhancePoint; } }

	/// <summary>
	/// 구간 종료값
	/// </summary>
	protected override int iSectionEndValue		{ get { return _iEndEnhancePoint; } }

	/// <summary>
	/// 종료시 호출
	/// </summary>
	protected override void OnDestroy()
	{
		_funcRefresh	= null;
		if( _queEnhancePointSection != null )
		{
			_queEnhancePointSection.Clear();
			_queEnhancePointSection		= null;
		}

		base.OnDestroy();
	}

	/// <summary>
	/// 게이지 움직이기
	/// </summary>
	/// <param name="currPoint">출발</param>
	/// <param name="destPoint">도착</param>
	/// <param name="queSection">Refresh가 불린 지점</param>
	/// <param name="funcRefresh">Refresh함수</param>
	/// <param name="funcPlayDone">종료시 호출되는 함수</param>
	public void	Play( int currPoint, int destPoint, Queue<int> queSection, FuncRefresh funcRefresh, FuncPlayDone funcPlayDone )
	{
		if( funcRefresh == null )
			return;

		// Sections are consumed from the caller's queue, which is emptied as the bar plays.
		_queEnhancePointSection		= queSection;
		_iStartEnhancePoint			= currPoint;
		_iEndEnhancePoint			= destPoint;

		// The first call moves the end value to the first section; with an empty queue nothing
		// plays and neither callback runs.
		if( checkNextSection() == true )
			return;

		_funcRefresh				= funcRefresh;
		
		doPlay( currPoint, destPoint, funcPlayDone );
	}

	/// <summary>
	/// 리프레시 함수 호출
	/// </summary>
	protected override void doRefresh()
	{
		// Reports the current value each time the bar crosses a section end.
		_funcRefresh( _iCurrValue );
	}

	/// <summary>
	/// 다음 구간이 존재하는지 체크
	/// </summary>
	/// <returns>false:시작, true:끝</returns>
	protected override bool checkNextSection()
	{
		// Each section starts where the previous one ended; returns true once no section remains.
		bool bOver = false;
		if( _queEnhancePointSection.Count > 0 )
		{
			_iStartEnhancePoint			= _iEndEnhancePoint;
			_iEndEnhancePoint			= _queEnhancePointSection.Dequeue();
		}
		else
			bOver						= true;

		return bOver;
	}
}
