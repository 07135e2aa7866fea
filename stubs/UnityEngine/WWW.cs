// Stand-in for Unity's engine type UnityEngine.WWW (only URL escaping).
using System;

namespace UnityEngine
{
	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}
	}
}
