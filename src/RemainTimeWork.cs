/// <summary>
/// A TimeWork built directly by its user (for one countdown the user drives itself with PlayWork).
/// </summary>
public class RemainTimeWork : TimeWork
{
	public RemainTimeWork(ETIME_FLOW eFlow, long lValue)
		: base(eFlow, lValue, null)
	{
	}
}
