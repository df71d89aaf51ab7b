/*
 * Reads fixed-width fields from text lines. ReadStr cuts and trims a column, cut short at the line
 * end. The numeric readers return the type's maximum value, the Undef marker, for empty or
 * unparsable fields. ReadPoint reads an id and two coordinates from three 15-character columns.
 */
using System;
using System.Linq;

namespace CydaTo
{
	public class DataTrans
	{
		public static string ReadStr(string line, int start, int len)
		{
			string val = "";

			if (line.Length > start)
			{
				val = line.Substring(start, Math.Min(len, line.Length - start));
				val = val.Trim();
			}

			return val;
		}

		public static int ReadInt(string line, int start, int len)
		{
			int value = Int32.MaxValue;
			string str = ReadStr(line, start, len);

			if (str != "")
			{
				if (!Int32.TryParse(str, out value))
					Undef.Set(out value);
			}

			return value;
		}

		public static double ReadFloat(string line, int start, int len)
		{
			double value = Double.MaxValue;            
			string str = ReadStr(line, start, len);

			if (str != "")
			{
				// Commas become dots, so "12,5" and "12.5" both parse as 12.5 under the invariant
				// culture.
				str = str.Replace(',','.');
				try
				{
					value = Double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
				}
				catch
				{
					Undef.Set(out value);
				}
			}

			return value;
		}

		public static bool ReadPoint(string line, out string id, out double y, out double x)
		{
			id = ReadStr(line, 0, 15);
			y = ReadFloat(line, 15, 15);
			x = ReadFloat(line, 30, 15);

			return id != "" && !Undef.Is(y) && !Undef.Is(x);
		}
	}
}
