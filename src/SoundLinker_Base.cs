using UnityEngine;

/// <summary>
/// Base of the components that tie an object to a sound that SoundManager plays.
/// </summary>
public abstract class SoundLinker_Base : MonoBehaviour
{
}
