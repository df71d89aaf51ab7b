/*
 * Defines one sentinel value per type to mark a field as undefined, mostly the type's maximum
 * value. Set overloads assign it to an out variable, and Is overloads test for it by equality.
 * Zero treats the sentinel and a numeric zero alike as empty. DataTrans.ReadInt and ReadFloat
 * store these markers when parsing fails.
 */
using System;
using System.Windows;

namespace CydaTo
{
	public static class Undef
	{
		public const char C = (char)(0xFFFF);
		/// <summary>
		/// Because the marker is false, Is(bool) reports every false value as undefined.
		/// </summary>
		public const bool B = false;
		public const short S = Int16.MaxValue;
		public const int I = Int32.MaxValue;
		public const long L = Int64.MaxValue;
		public const float F = Single.MaxValue;
		public const double D = Double.MaxValue;
		public const string ST = "";
		public static readonly DateTime DT = DateTime.MaxValue;
		/// <summary>
		/// DateTime and Point values cannot be compile-time constants, so DT and PT are readonly
		/// statics; PT sets both coordinates to D.
		/// </summary>
		public static readonly Point PT = new Point(Undef.D, Undef.D);

		#region Set
		public static void Set(out char x)
		{
			x = C;
		}

		public static void Set(out bool x)
		{
			x = B;
		}

		public static void Set(out short x)
		{
			x = S;
		}

		public static void Set(out int x)
		{
			x = I;
		}

		public static void Set(out long x)
		{
			x = L;
		}

		public static void Set(out float x)
		{
			x = F;
		}

		public static void Set(out double x)
		{
			x = D;
		}

		public static void Set(out string x)
		{
			x = ST;
		}

		public static void Set(out DateTime x)
		{
			x = DT;
		}

		public static void Set(out Point x)
		{
			x = PT;
		}

		#endregion
		#region Is
		public static bool Is(char x)
		{
			return (x == Undef.C);
		}

		public static bool Is(bool x)
		{
			return x == Undef.B;
		}

		public static bool Is(short x)
		{
			return x == Undef.S;
		}

		public static bool Is(int x)
		{
			return x == Undef.I;
		}

		public static bool Is(long x)
		{
			return x == Undef.L;
		}

		public static bool Is(float x)
		{
			return x == Undef.F;
		}

		public static bool Is(double x)
		{
			return x == Undef.D;
		}

		public static bool Is(string x)
		{
			// A null string does not equal the empty marker, so Is(null) returns false.
			return x == Undef.ST;
		}

		public static bool Is(DateTime x)
		{
			return x == Undef.DT;
		}
		public static bool Is(Point x)
		{
			return x == Undef.PT;
		}
		#endregion

		#region Zero
		public static bool Zero(short x)
		{
			return Undef.Is(x) || x == 0;
		}

		public static bool Zero(int x)
		{
			return Undef.Is(x) || x == 0;
		}

		public static bool Zero(long x)
		{
			return Undef.Is(x) || x == 0;
		}

		public static bool Zero(float x)
		{
			return Undef.Is(x) || x == 0;
		}

		public static bool Zero(double x)
		{
			return Undef.Is(x) || x == 0;
		}

		public static bool Zero(DateTime x)
		{
			return Undef.Is(x);
		}
		#endregion
	}
}
