/// <summary>
/// Empty component whose constructor and click-animation method do nothing.
/// </summary>
public class UI_InGameUI_DropItem : CachingMonoBehaviour
{
	public UI_InGameUI_DropItem()
	{
	}
	public void GetClickItemAnimation()
	{
	}
}
