// Stands in for the namespaces of the maker's library Infra that the windows import but use
// nothing from; one empty class in each, so that the imports compile.
namespace Infra.Runda { internal static class Pusta { } }
namespace Infra.Log { internal static class Pusta { } }
namespace Infra.Reflection { internal static class Pusta { } }
namespace Infra.Narzedzia { internal static class Pusta { } }
