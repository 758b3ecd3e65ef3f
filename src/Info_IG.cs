// In-game play settings: the battle speed steps the speed button cycles through.
public static class Info_IG
{
	public enum E_FastPlayTimes
	{
		x1 = 1,
		x2 = 2,
		x3 = 3,
	}
}
