// Stand-ins for namespaces the scripts import but use nothing from (Appodeal's Unity API, the
// AssemblyCSharp, Fhyzics, FxLibrary and RedBlueGames plug-ins). A namespace exists for another
// assembly only if it holds a type, so each holds one internal placeholder.
namespace AppodealAds.Unity.Api { internal static class Placeholder { } }
namespace AppodealAds.Unity.Common { internal static class Placeholder { } }
namespace AssemblyCSharp { internal static class Placeholder { } }
namespace Fhyzics { internal static class Placeholder { } }
namespace FxLibrary.PluginsBhv { internal static class Placeholder { } }
namespace RedBlueGames { internal static class Placeholder { } }
