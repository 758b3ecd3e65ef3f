/// <summary>
/// One candidate of a random buff: a stat value (iBufforSkill 1, stat slot iBuffSkillIndex) or a
/// follow-up skill (2, skill PID iBuffSkillIndex). A value type, so a reused local adds copies.
/// </summary>
public struct Buff_Value_Info
{
	public int iIndex;				// 후보 목록 내 순번.
	public int iBufforSkill;		// 1: 즉시 버프, 2: 추가 스킬.
	public int iBuffSkillIndex;
	public Info_Skill.sValue BuffValue;
}
