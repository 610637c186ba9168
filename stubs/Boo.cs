// Stand-in for the Boo.Lang runtime (not served by any registry): the one helper that the game's
// converted scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, int rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, float rhs) { return lhs + rhs; }
	}
}
