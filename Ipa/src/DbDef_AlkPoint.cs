/*
 * Defines the schema of a point database with four tables: KoPunkt, KoLage, KoHoehe and KoAttr.
 * CreateDb first has the base DbDef create the database file, then adds the tables one after
 * another. Each table follows the same sequence: CreateTable names it, AddColumn appends its
 * columns in order, and AddTable finishes it. Every table starts with an Lfd column of type DT.A.
 * KoLage, KoHoehe and KoAttr then add a PLfd column of type DT.I before their own fields.
 */
using System.Data.OleDb;

namespace Ipa
{
	public class DbDef_AlkPoint : DbDef
	{
		public DbDef_AlkPoint() { }
		/// <summary>
		/// CreateDatabase runs before any table is defined, so the definitions have a database to
		/// go into. The isAcc2007 flag reaches only that call.
		/// </summary>
		public void CreateDb(string dbDir, string dbName, bool isAcc2007)
		{
			CreateDatabase(dbDir, dbName, isAcc2007);

			DefKoPunkt();
			DefKoLage();
			DefKoHoehe();
			DefKoAttr();
		}

		public void DefKoPunkt()
		{
			CreateTable("KoPunkt");

			// Each DT.C column is given a number after its type, for example 9, 1 and 10 for the
			// three pkz_Koo columns. Columns of the other types get no number.
			AddColumn("Lfd",		DT.A);
			AddColumn("pkz_Koo0",	DT.C, 9);
			AddColumn("pkz_Koo1",	DT.C, 1);
			AddColumn("pkz_Koo2",	DT.C, 10);
			AddColumn("code",		DT.C, 4);
			AddColumn("attr1",		DT.C, 16);
			AddColumn("attr2",		DT.C, 16);
			AddColumn("vat",		DT.C, 3);
			AddColumn("pst",		DT.C, 1);
			AddColumn("pat",		DT.C, 1);

			AddTable();
		}

		public void DefKoLage()
		{
			CreateTable("KoLage");

			AddColumn("Lfd",		DT.A);
			// PLfd sits directly after Lfd here, in the same place as in KoHoehe and KoAttr.
			AddColumn("PLfd",		DT.I);

			AddColumn("lst",		DT.C, 3);
			AddColumn("Y",			DT.F);
			AddColumn("X",			DT.F);
			AddColumn("lga",		DT.C, 1);
			AddColumn("lgw",		DT.F);
			AddColumn("lzk",		DT.C, 1);
			AddColumn("lbj",		DT.S);
			AddColumn("lah",		DT.C, 9);

			AddTable();
		}

		public void DefKoHoehe()
		{
			CreateTable("KoHoehe");

			AddColumn("Lfd",		DT.A);
			AddColumn("PLfd",		DT.I);

			AddColumn("H",			DT.F);
			AddColumn("hst",		DT.C, 3);
			AddColumn("jmh",		DT.C, 5);
			AddColumn("hga",		DT.C, 1);
			AddColumn("hgw",		DT.C, 4);
			AddColumn("hzk",		DT.C, 1);
			AddColumn("hbj",		DT.S);
			AddColumn("hah",		DT.C, 9);

			AddTable();
		}

		public void DefKoAttr()
		{
			CreateTable("KoAttr");

			AddColumn("Lfd",		DT.A);
			AddColumn("PLfd",		DT.I);

			AddColumn("prz",		DT.C, 1);
			AddColumn("zst",		DT.C, 7);
			AddColumn("aku",		DT.C, 2);
			AddColumn("sak",		DT.C, 2);
			AddColumn("bev",		DT.C, 4);
			AddColumn("ent",		DT.C, 15);
			AddColumn("unt",		DT.C, 15);
			AddColumn("keb",		DT.C, 1);
			// The ten columns bem0 to bem9 all share type DT.C with the number 18. The five nam
			// columns further down all share the number 36.
			AddColumn("bem0",		DT.C, 18);
			AddColumn("bem1",		DT.C, 18);
			AddColumn("bem2",		DT.C, 18);
			AddColumn("bem3",		DT.C, 18);
			AddColumn("bem4",		DT.C, 18);
			AddColumn("bem5",		DT.C, 18);
			AddColumn("bem6",		DT.C, 18);
			AddColumn("bem7",		DT.C, 18);
			AddColumn("bem8",		DT.C, 18);
			AddColumn("bem9",		DT.C, 18);
			AddColumn("ord",		DT.S);
			AddColumn("gst",		DT.C, 1);
			AddColumn("gvt",		DT.C, 1);
			AddColumn("top",		DT.C, 1);
			AddColumn("gba",		DT.C, 1);
			AddColumn("geo",		DT.C, 1);
			AddColumn("gwa",		DT.C, 1);
			AddColumn("gws",		DT.C, 1);
			AddColumn("hwm",		DT.C, 1);
			AddColumn("vae",		DT.C, 1);
			AddColumn("lue",		DT.C, 5);
			AddColumn("dhf",		DT.C, 2);
			AddColumn("swm",		DT.C, 1);
			AddColumn("lwm",		DT.C, 1);
			AddColumn("nam1",		DT.C, 36);
			AddColumn("nam2",		DT.C, 36);
			AddColumn("nam3",		DT.C, 36);
			AddColumn("nam4",		DT.C, 36);
			AddColumn("nam5",		DT.C, 36);

			AddTable();
		}
	}
}
