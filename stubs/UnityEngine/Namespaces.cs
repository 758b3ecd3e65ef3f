// Stand-in for the UnityEngine namespaces the scripts only import (Events, EventSystems, Rendering): one type each.
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off = 0,
		On = 1,
		TwoSided = 2,
		ShadowsOnly = 3
	}
}
