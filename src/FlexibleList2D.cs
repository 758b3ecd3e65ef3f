using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays the copies out in lines of ColumnCount cells, from the top-left origin: cell i sits at
/// x = column * strideSizeX and y = -line * strideSizeY. After a Create, LineCount is the number
/// of lines used.
/// </summary>
public class FlexibleList2D : FlexibleList
{
	[SerializeField] private int	_cntLine	= 1;
	[SerializeField] private int	_cntColumn	= 1;
	[SerializeField] private float	_strideSizeX;
	[SerializeField] private float	_strideSizeY;

	public int LineCount { get { return _cntLine; } }
	public int ColumnCount { get { return _cntColumn; } }
	public float strideSizeX { get { return _strideSizeX; } }
	public float strideSizeY { get { return _strideSizeY; } }

	/// <summary>
	/// Fills the whole grid set in the inspector (LineCount x ColumnCount).
	/// </summary>
	public void Create(FuncOnCreate func)
	{
		doCreate(_cntLine * _cntColumn, func);
	}

	public void Create(int cntTotal)
	{
		doCreate(cntTotal, (FuncOnCreate)null);
	}

	/// <summary>
	/// Sets the grid to cntColumn cells a line and cntLine lines, then fills it.
	/// </summary>
	public void Create(int cntColumn, int cntLine, FuncOnCreate func)
	{
		_cntColumn = cntColumn;
		doCreate(cntColumn * cntLine, func);
	}

	protected override void doCreate(int cntTotal, FuncOnCreate func)
	{
		createGrid(cntTotal, func, null);
	}

	protected override void doCreate(int cntTotal, ref List<GameObject> lstGo)
	{
		if (lstGo == null)
			lstGo = new List<GameObject>();
		createGrid(cntTotal, null, lstGo);
	}

	private void createGrid(int cntTotal, FuncOnCreate func, List<GameObject> lstGo)
	{
		int cntColumn = _cntColumn > 0 ? _cntColumn : 1;
		for (int i = 0; i < cntTotal; ++i)
		{
			int idxLine = i / cntColumn;
			int idxColumn = i % cntColumn;
			GameObject go = createItem(new Vector3(idxColumn * _strideSizeX, -idxLine * _strideSizeY, 0f));

			if (func != null)
				func(i, go);
			if (lstGo != null)
				lstGo.Add(go);
		}
		_cntLine = (cntTotal + cntColumn - 1) / cntColumn;
	}

	/// <summary>
	/// X of the first of iItemCnt cells centred within a line of iSlotCnt cells; iItemCnt is cut
	/// to iSlotCnt and fOffsetX is the step to the next cell.
	/// </summary>
	public float GetCenterAlignStartX(int iSlotCnt, ref int iItemCnt, out float fOffsetX)
	{
		if (iItemCnt > iSlotCnt)
			iItemCnt = iSlotCnt;
		fOffsetX = _strideSizeX;
		return (iSlotCnt - iItemCnt) * _strideSizeX * 0.5f;
	}
}
