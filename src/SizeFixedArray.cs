using System;

/// <summary>
/// An array whose length is fixed at construction. Clear resets every entry, CopyFrom and
/// AddValue work entry by entry over the shorter of the two lengths; subclasses decide what
/// clearing, copying and adding an entry means.
/// </summary>
[Serializable]
public abstract class SizeFixedArray<T>
{
	protected T[]	Values;
	protected T		_defValue;

	public int Length { get { return Values.Length; } }

	public T this[int i]
	{
		get { return Values[i]; }
		set { Values[i] = value; }
	}

	/// <summary>
	/// Entries start at default(T); defVal is the value Clear puts back.
	/// </summary>
	public SizeFixedArray(int cntVal, T defVal)
	{
		Values = new T[cntVal];
		_defValue = defVal;
	}

	public SizeFixedArray(int cntVal) : this(cntVal, default(T))
	{
	}

	public void Clear()
	{
		for (int i = 0, cnt = Length; i < cnt; i++)
			doClear(i);
	}

	public void CopyFrom(SizeFixedArray<T> src)
	{
		if (src == null)
			return;
		for (int i = 0, cnt = Math.Min(Length, src.Length); i < cnt; i++)
			doCopyFrom(i, src.Values[i]);
	}

	public void AddValue(SizeFixedArray<T> src)
	{
		if (src == null)
			return;
		for (int i = 0, cnt = Math.Min(Length, src.Length); i < cnt; i++)
			doAddValue(i, src.Values[i]);
	}

	/// <summary>
	/// Sum of the entries as whole numbers (rounded); entries that are not numbers count 0.
	/// </summary>
	public virtual int Get_CheckSum()
	{
		int iSum = 0;
		for (int i = 0, cnt = Length; i < cnt; i++)
		{
			IConvertible val = Values[i] as IConvertible;
			if (val != null)
				iSum += Convert.ToInt32(val);
		}
		return iSum;
	}

	protected virtual void doClear(int i)
	{
		Values[i] = _defValue;
	}

	protected virtual void doCopyFrom(int i, T src)
	{
		Values[i] = src;
	}

	protected abstract void doAddValue(int i, T addVal);
}
