// Stand-in for third-party namespaces that the scripts import but take nothing from (BestHTTP, More Effective
// Coroutines, LINQ to GameObject, Anti-Cheat Toolkit, SRDebugger, MiniJSON, SimpleJSON, MsgPack, the GooglePlus and
// local-notification plugins, Midnight.FX, UnityForms). A namespace reaches another assembly only through a type,
// so each holds one internal marker.
namespace BestHTTP { internal static class NamespaceMarker { } }
namespace MEC { internal static class NamespaceMarker { } }
namespace Unity.Linq { internal static class NamespaceMarker { } }
namespace CodeStage.AntiCheat.ObscuredTypes { internal static class NamespaceMarker { } }
namespace SRDebugger { internal static class NamespaceMarker { } }
namespace SRDebugger.Services { internal static class NamespaceMarker { } }
namespace SRFoundation { internal static class NamespaceMarker { } }
namespace MiniJSON { internal static class NamespaceMarker { } }
namespace SimpleJSON { internal static class NamespaceMarker { } }
namespace MsgPack { internal static class NamespaceMarker { } }
namespace ML.GooglePlus { internal static class NamespaceMarker { } }
namespace My.LocalNotifications { internal static class NamespaceMarker { } }
namespace Midnight.FX { internal static class NamespaceMarker { } }
namespace UnityForms { internal static class NamespaceMarker { } }
