// Stand-in for three plugins the game only imports (ads network, native plugins, right-to-left text): their namespaces, with nothing in them.
namespace Heyzap
{
}

namespace Prime31
{
}

namespace ArabicSupport
{
}
