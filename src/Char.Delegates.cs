public partial class Char
{
	// Told when the character whose buff registered it dies.
	public delegate void deleDeadTimeCallBack();
}
