using System.Data;
using System.Linq;

namespace Ipa
{
    /// <summary>
    /// The points of the point database AlkPoint.mdb in GlobalData.PointDataDir (tables KoPunkt
    /// and KoLage, as DbDef_AlkPoint creates them).
    /// </summary>
    public static class PointData
    {
        /// <summary>
        /// One row a point position: PntId (the point number's parts joined), Typ (the point
        /// code), easting Y and northing X; typ "" gives the points of every code.
        /// </summary>
        public static DataTable GetTable(string typ)
        {
            IpDb db = new IpDb();
            db.ConnectDb(GlobalData.PointDataDir, "AlkPoint", false);
            DataTable table = db.GetTable(
                "SELECT Trim(p.pkz_Koo0) & Trim(p.pkz_Koo1) & Trim(p.pkz_Koo2) AS PntId, p.code AS Typ, l.Y, l.X " +
                "FROM KoPunkt AS p INNER JOIN KoLage AS l ON l.PLfd = p.Lfd", "Points");
            if (typ != "")
            {
                foreach (DataRow row in table.Select())
                {
                    if (row.Field<string>("Typ") != typ) table.Rows.Remove(row);
                }
            }
            return table;
        }
    }
}
