/// <summary>
/// A follow-up ("straight") skill waiting to be cast by its caster after a delay.
/// </summary>
public class StraightSkillUnit
{
	public readonly Char castChar;
	public readonly int iSkillID;
	public float fRemainTime;

	public StraightSkillUnit(Char caster, float fDelayTime, int skillID)
	{
		castChar = caster;
		fRemainTime = fDelayTime;
		iSkillID = skillID;
	}
}
