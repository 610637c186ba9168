// Stand-in for the Boo.Lang runtime (not served by any registry): Hash, a Hashtable made from its
// key/value pairs, which the game's converted scripts call.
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
