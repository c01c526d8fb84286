// Stand-in for the namespaces that the project's files only name in usings (platform SDK, Unity, TriLibCore).
// A namespace with no type is not seen from another assembly, so each holds one empty internal class.
namespace Evvavo.Data.ServerData { internal static class Declared { } }
namespace Evvavo.ErrorManager { internal static class Declared { } }
namespace Evvavo.Models.Data { internal static class Declared { } }
namespace Evvavo.PUN { internal static class Declared { } }
namespace Evvavo.PlatformAdapter.Samples { internal static class Declared { } }
namespace Evvavo.UI.ObjectInspector { internal static class Declared { } }
namespace Evvavo.UI.Runtime { internal static class Declared { } }
namespace Evvavo.UI.WorkplaceSystem { internal static class Declared { } }
namespace Evvavo.WWW { internal static class Declared { } }
namespace Evvavo.Types.EvvavoVideo_d5793fbcf1404f45bdcd1c7b228be325 { internal static class Declared { } }
namespace TriLibCore { internal static class Declared { } }
namespace UnityEngine.Events { internal static class Declared { } }
namespace UnityEngine.SceneManagement { internal static class Declared { } }
