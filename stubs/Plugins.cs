// Resets the plug-in stand-ins' state for Engine.Reset; filled in as the stand-ins come.
namespace UnityEngine
{
	internal static class Plugins
	{
		internal static void Reset() { }
	}
}
