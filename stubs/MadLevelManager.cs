// Stand-in for Mad Level Manager: the game imports its namespaces and uses no type of them.
namespace MadLevelManager
{
}

namespace Mad.MVC
{
}

namespace Mad.PropertyUtility
{
}

namespace Mad.Utilities
{
}

namespace Mad.Collections
{
}
