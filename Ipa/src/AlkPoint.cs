/*
 * Creates one database object and four tables that share it, named Punkt, Lage, Hoehe and Attr.
 */
namespace Ipa
{
	public class AlkPoint
	{
		IpDb					m_Db;
		IpTable					m_Point;
		IpTable					m_Lage;
		IpTable					m_Hoehe;
		IpTable					m_Attr;

		public AlkPoint()
		{
			m_Db = new IpDb();
			m_Point = new IpTable(m_Db, "Punkt");
			m_Lage = new IpTable(m_Db, "Lage");
			m_Hoehe = new IpTable(m_Db, "Hoehe");
			m_Attr = new IpTable(m_Db, "Attr");
		}
	}
}
