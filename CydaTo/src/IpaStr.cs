/*
 * Substring helpers that return an empty string instead of throwing when the requested range runs
 * past the end.
 */
namespace CydaTo
{
	public static class IpaStr
	{
		public static string SubStr(string val, int start, int len)
		{
			string str = "";

			if (start + len <= val.Length)
				str = val.Substring(start, len);

			return str;
		}

		public static string SubStr(string val, int start)
		{
			string str = "";

			if (start < val.Length)
				str = val.Substring(start);

			return str;
		}
	}
}
