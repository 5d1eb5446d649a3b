// Stands in for the Odin Inspector editor extension. Plain stand-in: the game only imports the namespace.
namespace Sirenix.OdinInspector
{
}
