// Stand-in for the Boo.Lang runtime (not served by any registry): the helpers that the game's
// converted scripts call, and Hash, a Hashtable made from its key/value pairs.
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
		public Hash(params object[] pairs)
		{
			for (int i = 0; i + 1 < pairs.Length; i += 2) this[pairs[i]] = pairs[i + 1];
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, int rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, float rhs) { return lhs + rhs; }
	}
}
