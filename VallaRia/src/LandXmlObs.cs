/*
 * Converts the observations of a LandXML file into an XML document with root Messungen. Open loads
 * the input, sets the angle unit from the Metric element and creates the writer only when a Survey
 * exists; Read must follow a successful Open, and Close ends the output. Read walks each Survey's
 * children: an InstrumentSetup becomes a PolarStp through ReadInst, and ObservationGroups find
 * their setup by setupID. ReadObs collects the target name, code, angles, distance and target
 * height, converts angles to gon, and writes a setup header before a setup's first observation,
 * then the observation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VallaRia
{
    public class LandXmlObs : IpObsXml
    {
        IEnumerable<XElement> m_xeSurveys;
        double m_af;         // multiplier for angle to gon
        AngleUnit m_angleUnit;
        /// <summary>
        /// Set once the first zenith angle of the file has been checked against the declared unit.
        /// </summary>
        bool m_checkZenithAngle;
        /// <summary>
        /// Setups registered by id; cleared at the start of each Survey, so a setupID only resolves
        /// to a setup from the same Survey.
        /// </summary>
        Dictionary<string, PolarStp> m_stps;
        /// <summary>
        /// Setup whose header the next observation uses; null means observations are written
        /// without a header.
        /// </summary>
        PolarStp m_polarStp;
        /// <summary>
        /// True while reading an InstrumentSetup that holds its own observations, which keeps
        /// ReadInst from registering it.
        /// </summary>
        bool m_isObsChild;

        public LandXmlObs()
        {
            // Radians to gon: π rad gives 200. Open replaces this through SetAngleUnit. m_stps is
            // created before Init because Init clears it.
            m_af = 200d / Math.PI;
            m_stps = new Dictionary<string, PolarStp>();
            Init();
        }

        public void Init()
        {
            m_xdIn = null;
            m_xwOut = null;
            m_xeSurveys = null;
            m_polarStp = null;
            m_instRecNo = 0;
            m_stps.Clear();
        }

        public bool Open(string inFile, string outFile)
        {
            Init();
            m_xdIn = XDocument.Load(inFile);
            XElement xeMetric = ChildElement(m_xdIn.Root, "Units", "Metric");
            // Without a Metric element the text is empty, which SetAngleUnit maps to unknown with
            // factor 1, so angles pass through unchanged.
            string auText = xeMetric != null ? Attribute(xeMetric, "angularUnit") : "";
            SetAngleUnit(auText);
            // Lets ReadObs check the unit again on the first zenith angle of this file.
            m_checkZenithAngle = false;
            m_xeSurveys = Elements(m_xdIn.Root, "Survey");
            if (m_xeSurveys.Any())
            {
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Indent = true;
                xws.IndentChars = "  ";
                // The output file is only created when at least one Survey exists; otherwise Open
                // returns false and writes nothing.
                m_xwOut = XmlWriter.Create(outFile, xws);
                return true;
            }
            else
            {
                m_xdIn = null;
                return false;
            }
        }

        public void Close()
        {
            m_xdIn = null;
            // Closing the writer flushes the output; the null check lets Close run after an Open
            // that returned false.
            if (m_xwOut != null)
            {
                m_xwOut.Close();
                m_xwOut = null;
            }
            m_xeSurveys = null;
            m_polarStp = null;
            m_stps.Clear();
        }

        public int Read()
        {
            int n = 0;
            // Needs a successful Open, since m_xwOut is only created there.
            m_xwOut.WriteStartDocument();
            m_xwOut.WriteStartElement("Messungen");
            m_xwOut.WriteAttributeString("Version", "1.0");

            IEnumerable<XElement> ieGroup;
            string xename;
            foreach(XElement xeSurvey in m_xeSurveys)
            {
                m_stps.Clear();
                foreach (XElement xe in xeSurvey.Elements())
                {
                    // Reset for each child: m_isObsChild false lets a plain setup be registered,
                    // and m_obsRecNo at zero makes ReadObs write a setup header before the first
                    // observation that has a horizontal angle.
                    m_isObsChild = false;
                    m_obsRecNo = 0;
                    xename = xe.Name.LocalName;
                    switch (xename)
                    {
                        case "InstrumentSetup":
                            ieGroup = Elements(xe, "ObservationGroup", "RawObservation");
                            // A setup with nested observations gets its own PolarStp and is not
                            // registered. A setup without them is registered so later
                            // ObservationGroups can find it by setupID.
                            if (ieGroup.Count() > 0)
                            {
                                m_isObsChild = true;
                                // Nested groups keep this setup only if their setupID equals its
                                // id; otherwise ReadObsGroup swaps in a registered setup or null.
                                ReadInst(xe);
                                foreach (XElement xeGroup in ieGroup)
                                {
                                    xename = xeGroup.Name.LocalName;
                                    switch (xename)
                                    {
                                        case "ObservationGroup":
                                            ReadObsGroup(xeGroup);
                                            break;
                                        case "RawObservation":
                                            ReadObs(xeGroup);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                ReadInst(xe);
                            }
                            break;
                        case "ObservationGroup":
                            // Finds only setups registered earlier in the same Survey, so a group
                            // placed before its setup gets none.
                            ReadObsGroup(xe);
                            break;
                    }
                }
            }

            m_xwOut.WriteEndElement();
            // WriteEndDocument closes any elements still open.
            m_xwOut.WriteEndDocument();
            return n;
        }

        public void ReadInst(XElement xeInst)
        {
            // A new PolarStp is created in every case, so no value carries over from the previous
            // setup.
            if (m_isObsChild)
            {
                if (m_polarStp == null)
                {
                    m_polarStp = new PolarStp();
                }
                else
                {
                    m_polarStp = new PolarStp();
                }
            }
            else
            {
                m_polarStp = new PolarStp();
            }
            foreach (XAttribute xa in xeInst.Attributes())
            {
                string aname = xa.Name.LocalName;
                switch (aname)
                {
                    case "id":
                        m_polarStp.InstSetupId = xa.Value;
                        break;
                    case "stationName":
                        m_polarStp.Stp = xa.Value;
                        // Cuts the name at the last " (": "P12 (old)" gives "P12". A name starting
                        // with " (" gives index 0 and is kept whole.
                        int nInd = m_polarStp.Stp.LastIndexOf(" (");
                        if (nInd > 0)
                        {
                            m_polarStp.Stp = m_polarStp.Stp.Remove(nInd);
                        }
                        break;
                    case "instrumentHeight":
                        m_polarStp.Hi = StrToDbl(xa.Value.ToString());
                        break;
                }
            }
            XElement xeFeature = Element(xeInst, "Feature");
            if (xeFeature != null)
            {
                m_polarStp.Code = Attribute(xeFeature, "code");
            }
            if (!m_isObsChild && m_polarStp.InstSetupId != "")
            {
                // Dictionary.Add throws ArgumentException if the same id is registered twice
                // within one Survey.
                m_stps.Add(m_polarStp.InstSetupId, m_polarStp);
            }
        }

        public void ReadObsGroup(XElement xeGroup)
        {
            string setupId;
            foreach (XElement xe in xeGroup.Elements())
            {
                // Children other than RawObservation are skipped.
                if(xe.Name.LocalName == "RawObservation")
                {
                    setupId = Attribute(xe, "setupID");
                    // If the id is not found, TryGetValue sets m_polarStp to null, and the
                    // observation is written without a setup header. Another setup starts a new
                    // header.
                    if (m_polarStp == null || m_polarStp.InstSetupId != setupId)
                    {
                        PolarStp prior = m_polarStp;
                        m_stps.TryGetValue(setupId, out m_polarStp);
                        // Compared by reference: the counter restarts only when the lookup yields
                        // a different setup object, so a new header is written for it.
                        if (m_polarStp != prior) m_obsRecNo = 0;
                    }
                    ReadObs(xe);
                }
            }
        }

        public void ReadObs(XElement xeObs)
        {
            double tp, targetHeight, slopeDistance, zenithAngle, horizAngle;
            string xename;

            // Stay empty when the TargetPoint or Feature child is missing; with several children
            // of one kind the last one wins.
            string pktname = "";
            string code = "";
            foreach (XElement xe in xeObs.Elements())
            {
                xename = xe.Name.LocalName;
                switch (xename)
                {
                    case "TargetPoint":
                        pktname = Attribute(xe, "name");
                        break;
                    case "Feature":
                        code = Attribute(xe, "code");
                        break;
                }
            }
            // Values whose attribute is absent stay NaN and are passed to WriteObs as NaN.
            zenithAngle = horizAngle = slopeDistance = targetHeight = double.NaN;
            foreach (XAttribute xa in xeObs.Attributes())
            {
                xename = xa.Name.LocalName;
                // Every attribute is parsed, including non-numeric ones such as setupID; only the
                // four named cases use the result.
                tp = StrToDbl(xa.Value.ToString());
                switch (xename)
                {
                    case "targetHeight":
                        targetHeight = tp;
                        break;
                    case "horizAngle":
                        horizAngle = AdjustAngle(tp);
                        break;
                    case "slopeDistance":
                        slopeDistance = tp;
                        break;
                    case "zenithAngle":
                        if(!m_checkZenithAngle)
                        {
                            // A degree unit with a first zenith angle below 6.29, just above 2π,
                            // is taken as radians: 1.5708 then gives about 100 gon instead of
                            // 1.745. The switch holds for the rest of the file; a horizAngle
                            // attribute earlier in the same element was already converted with the
                            // declared unit.
                            if (m_angleUnit == AngleUnit.degree && tp < 6.29)
                            {
                                SetAngleUnit("radians");
                            }
                            m_checkZenithAngle = true;
                        }
                        zenithAngle = AdjustAngle(tp);
                        break;
                }
            }
            // An observation without a horizontal angle writes nothing, not even a setup header.
            if (!double.IsNaN(horizAngle))
            {
                if (m_obsRecNo == 0)
                {
                    // Ends the element left open by the previous header before a new one starts.
                    if (m_instRecNo > 0)
                    {
                        m_xwOut.WriteEndElement();
                        m_instRecNo--;
                    }
                    // With no current setup the observation is written without a header.
                    if (m_polarStp != null)
                    {
                        WriteInst(m_polarStp.Stp, m_polarStp.Hi, m_polarStp.Code);
                    }
                }
                WriteObs(pktname, horizAngle, slopeDistance, zenithAngle, targetHeight, code);
            }
        }

        /// <summary>
        /// Maps the angularUnit text to a unit and a gon factor. dms shares the degree factor
        /// because AdjustAngle first turns dms into decimal degrees. Example: 90 decimal degrees
        /// times 200/180 gives 100 gon.
        /// </summary>
        private void SetAngleUnit(string auText)
        {
            if (auText == "grads")
            {
                m_angleUnit = AngleUnit.grad;
                m_af = 1d;
            }
            else if (auText == "radians")
            {
                m_angleUnit = AngleUnit.radian;
                m_af = 200d / Math.PI;
            }
            else if (auText == "decimal degrees")
            {
                m_angleUnit = AngleUnit.degree;
                m_af = 200d / 180d;
            }
            else if (auText == "decimal dd.mm.ss")
            {
                m_angleUnit = AngleUnit.dms;
                m_af = 200d / 180d;
            }
            else
            {
                m_angleUnit = AngleUnit.unknown;
                m_af = 1d;
            }
        }

        double AdjustAngle(double angle)
        {
            double a;
            if (m_angleUnit == AngleUnit.dms)
            {
                a = DmsToDegree(angle);
            }
            else
            {
                a = angle;
            }
            // A grads value is multiplied by 1, so 50 stays 50; radians π/2 gives 100.
            a = a * m_af;
            return a;
        }
    }
}
