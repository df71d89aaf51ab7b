/*
 * Indexes point ids in a grid so they can be found by coordinates. PrePoint chooses a cell from
 * the kilometre values of X and Y. Each PrePntKm splits its cell into 100 m bands of X, and
 * PrePntOids keeps the points of one band in a list. A band's GetOid returns the id of the first
 * point within 0.002 of the queried X and Y, or "" when none matches.
 */
using System;
using System.Collections.Generic;
using System.Windows;

///  PrePoint - Verwaltung der  Flurstückspunkte 

namespace Ipa
{
    /// <summary>
    /// Flurstückspunkt - ID und Punkt-Koordinaten
    /// </summary>
    public class PrePntOid
    {
        public string Oid;
        public double X;
        public double Y;

        public PrePntOid(string oid, double x, double y)
        {
            Oid = oid;
            X = x;
            Y = y;
        }
    }
    /// <summary>
    /// Liste der Flurstückspunkte für einen Kilometer X-Richtung
    /// </summary>
    public class PrePntOids
    { 
        List<PrePntOid> m_pnts;
        public PrePntOids()
        {
            m_pnts = new List<PrePntOid>();
        }
        public void AddPoint(PrePntOid pnt)
        {
            m_pnts.Add(pnt);
        }
        public string GetOid(Point pnt)
        {
            var oid = "";

            foreach (var p in m_pnts)
            {
                // Both axes must differ by less than 0.002, and the first match in insertion order
                // wins.
                if (Math.Abs(p.X - pnt.X) < 0.002 && Math.Abs(p.Y - pnt.Y) < 0.002)
                {
                    oid = p.Oid;
                    break;
                }
            }
            return oid;
        }
    }

    /// <summary>
    /// Dictionary von 100m-Kilomter-Bereiche
    /// </summary>
    public class PrePntKm
    {
        private Dictionary<int, PrePntOids> m_x;
        /// <summary>
        /// Scratch slot for TryGetValue results; it holds the last band touched and has no meaning
        /// between calls.
        /// </summary>
        private PrePntOids m_oids;

        public PrePntKm()
        {
            m_x = new Dictionary<int, PrePntOids>();
            m_oids = null;
        }

        public void AddPoint(PrePntOid pnt)
        {
            // The band key is X / 100 truncated to int; for example, X = 345678.9 gives 3456.
            int x = (int)(pnt.X/100);

            if (!m_x.TryGetValue(x, out m_oids))
            {
                m_oids = new PrePntOids();
                m_x.Add(x, m_oids);
            }
            m_oids.AddPoint(pnt);
        }
        public string GetOid(Point pnt)
        {
            int x = (int)(pnt.X/100);

            var oid = "";

            // Only the band containing the query's own X is searched.
            if (m_x.TryGetValue(x, out m_oids))
                oid = m_oids.GetOid(pnt);
            return oid;
        }
    }
    /// <summary>
    /// Dictionary von Kilometer-Bereiche
    /// </summary>
    public class PrePoint
    {
        private Dictionary<int, PrePntKm> m_kms;
        /// <summary>
        /// Scratch slot for TryGetValue results, like m_oids in PrePntKm.
        /// </summary>
        private PrePntKm m_km;

        public PrePoint()
        {
            m_kms = new Dictionary<int, PrePntKm>();
            m_km = null;
        }
        public void AddPoint(PrePntOid pnt)
        {
            int x = (int)(pnt.X / 1000);
            int y = (int)(pnt.Y / 1000);
            // The cell key combines the truncated kilometre values. For example, X = 345678.9 and
            // Y = 5812345.0 give x = 345, y = 5812 and km = 345 * 100 + 5812 = 40312.
            int km = x * 100 + y;

            if (!m_kms.TryGetValue(km, out m_km))
            {
                m_km = new PrePntKm();
                m_kms.Add(km, m_km);
            }
            m_km.AddPoint(pnt);
        }
    }
}
