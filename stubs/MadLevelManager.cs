// Stand-in for Mad Level Manager: the game imports its namespace and uses no type of it.
namespace MadLevelManager
{
}
