// Stand-in for the engine's UI library: the scripts only name its namespace.
namespace UnityEngine.UI
{
}
