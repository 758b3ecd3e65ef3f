using System.Collections.Generic;

/// <summary>
/// The characters summoned by skills, so a caster whose summon replaces the old one can find it.
/// </summary>
public class SummonStaticManager : MonoSingleton<SummonStaticManager>
{
	private List<Char> _lstSummoned = new List<Char>();

	public override void Load()
	{
		_lstSummoned.Clear();
	}

	public override void UnLoad()
	{
		_lstSummoned.Clear();
	}

	public void PushSummonedChar(Char summoned)
	{
		if (summoned != null && !_lstSummoned.Contains(summoned))
			_lstSummoned.Add(summoned);
	}

	/// <summary>
	/// Takes out the creator's living summon of that char PID; null when it has none. Entries
	/// whose character is gone or dead are dropped on the way.
	/// </summary>
	public Char PopSummonedChar(Char creator, int iCharPID)
	{
		_lstSummoned.RemoveAll(c => c == null || c.IsDead());
		int idx = _lstSummoned.FindIndex(c => c.charCreator == creator && c.GetPID() == iCharPID);
		if (idx < 0)
			return null;

		Char summoned = _lstSummoned[idx];
		_lstSummoned.RemoveAt(idx);
		return summoned;
	}
}
