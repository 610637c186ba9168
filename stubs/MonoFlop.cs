// Stand-in for MonoFlop.UnityScriptBridge (not served by any registry): Hash, a Hashtable made from
// its key/value pairs.
using System.Collections;

namespace MonoFlop.UnityScriptBridge
{
	public class Hash : Hashtable
	{
		public Hash(params object[] pairs)
		{
			for (int i = 0; i + 1 < pairs.Length; i += 2) this[pairs[i]] = pairs[i + 1];
		}
	}
}
