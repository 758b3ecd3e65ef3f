/// <summary>
/// 이 클래스를 상속하여 각각의 슬롯 데이터를 표현함.
/// </summary>
public class PlayerSlotInfo : System.IComparable<PlayerSlotInfo>
{
	protected PlayerSlotInfo()
	{
		Clear();
	}

	/// <summary>
	/// 각 슬롯에서 사용할 Key.
	/// </summary>
	public int iPID { get; private set; }

	/// <summary>
	/// 각 슬롯에서 사용할 Value.
	/// </summary>
	public int iValue { get; private set; }

	public int CompareTo(object obj)
	{
		PlayerSlotInfo	castPlayerSlotInfo = obj as PlayerSlotInfo;
		if(castPlayerSlotInfo == null)
		{
			// A non-slot object sorts before this slot.
			return 1;
		}

		return CompareTo(castPlayerSlotInfo);
	}

	public int CompareTo(PlayerSlotInfo other)
	{
		return this.iPID.CompareTo(other.iPID);
	}


	// behavior - start
	
	protected virtual void onClear()
	{
	}

	/// <summary>
	/// slot clear
	/// </summary>
	public void Clear()
	{
		iPID = 0;
		iValue = 0;

		onClear();
	}

	protected virtual void onSetPID()
	{
	}

	/// <summary>
	/// slot setting
	/// </summary>
	/// <param name="pid"></param>
	/// <param name="val"></param>
	public void SetSlot(int pid, int val)
	{
		iPID = pid;
		// The PID is set first, so SetValue below stores zero points for an empty slot (PID of
		// zero or less).
		onSetPID();

		SetValue(val);
	}

	protected virtual void onSetValue()
	{
	}

	public void SetValue(int val)
	{
		// An empty slot never keeps enhance points; for example SetSlot(0, 50) stores 0.
		iValue = (iPID > 0) ? val : 0;

		onSetValue();
	}

	protected virtual void onCopyFrom(PlayerSlotInfo src)
	{
	}

	/// <summary>
	/// copy to 'this'
	/// </summary>
	/// <param name="src"></param>
	public void CopyFrom(PlayerSlotInfo src)
	{
		// The base fields are copied before the subclass hook, so the hook sees the new PID and
		// value.
		iPID = src.iPID;
		iValue = src.iValue;

		onCopyFrom(src);
	}
	
	// behavior - end
	
}
