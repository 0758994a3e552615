// Stand-in for outside namespaces that the project's files name in a `using` but use nothing from:
// ixledorUS, ValraLix, NetworkDefine, DataControlVars, P31RestKit (the REST kit), JsonExSerializer,
// Mono.Math, CodeStage.AntiCheat.ObscuredTypes (obscured value types). A namespace of a referenced
// assembly exists only through a type in it, so each holds one empty internal placeholder type
// that the project cannot see or use.
namespace ixledorUS { internal static class Placeholder { } }
namespace ValraLix { internal static class Placeholder { } }
namespace NetworkDefine { internal static class Placeholder { } }
namespace DataControlVars { internal static class Placeholder { } }
namespace P31RestKit { internal static class Placeholder { } }
namespace JsonExSerializer { internal static class Placeholder { } }
namespace Mono.Math { internal static class Placeholder { } }
namespace CodeStage.AntiCheat.ObscuredTypes { internal static class Placeholder { } }
