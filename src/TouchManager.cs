/// <summary>
/// Scene-wide touch state. The scene manager calls Load when entering any scene but the game
/// scene and UnLoad when leaving one (the MonoSingleton hooks); it keeps no state between them.
/// </summary>
public class TouchManager : MonoSingleton<TouchManager>
{
}
