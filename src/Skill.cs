public static class Skill
{
	// Damage styles by the names the shield code uses.
	public static class DamageStyle
	{
		public const Info_Skill.eDAMAGE_STYLE Attack = Info_Skill.eDAMAGE_STYLE.PHYSIC;
		public const Info_Skill.eDAMAGE_STYLE Magic = Info_Skill.eDAMAGE_STYLE.MAGIC;
	}
}
