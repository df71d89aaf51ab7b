/*
 * Builds one static table that maps each public property of an AA_Objekt to its attribute or
 * relation definition. Definitions come from hard-coded links and from the object's element in the
 * definition file, including the "Abgeleitet_aus" parents. Init must run first, because it clears
 * the table and fills it. InitAxObj then writes start values from a style element, and
 * ValidateAxObj reports mandatory properties that are still null or empty. All state is static, so
 * only the object passed to the last Init is handled.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;

namespace Ipa
{
    /// <summary>
    /// One attribute or relation definition; the cardinality text is reduced to two flags and is
    /// not stored itself.
    /// </summary>
    public class AxAttrDef
    {
        public AxAttrType AttrType;
        public string     Bez;
        public string     Kenn;
        public string     Typ;
        public string     Ziel; 
        public bool       IsLeast;
        public bool       IsMost;

        public AxAttrDef(AxAttrType attrType, string bez, string kenn, string typ, string kard, string ziel)
        {
            AttrType = attrType;
            Bez      = bez;
            Kenn     = kenn;
            Typ      = typ;
            // For "1..*" both flags are true and for "0..1" both are false; the hard-coded links
            // pass "", so they are never mandatory.
            IsLeast  = kard.StartsWith("1");
            IsMost   = kard.EndsWith("*");
            Ziel     = ziel;
        }
    }

    /// <summary>
    /// Pairs a reflected property with its definition; Attr stays null when no hard-coded link or
    /// XML element names that property.
    /// </summary>
    public class ObjDefData
    {
        public PropertyInfo   PropInfo;
        public AxAttrDef      Attr;
        public XElement       Style;

        public ObjDefData(PropertyInfo propInfo)
        {
            PropInfo = propInfo;
            Attr     = null;
            Style    = null;
        }
    }

    public static class AxObjDef
    {
        static private string m_defFile;
        /// <summary>
        /// Keyed by property name, which must equal the XML element name for LinkAttrDef,
        /// AttrFromXml and the style lookup to find an entry.
        /// </summary>
        static private Dictionary<string, ObjDefData> m_defs;
        /// <summary>
        /// Parent class names from "Abgeleitet_aus", kept in reading order and not de-duplicated.
        /// </summary>
        static private List<string> m_pars;
        static private AA_Objekt m_axObj;            // das initialisierte AX_-Objekt
        static private string m_axName;              // der Name des AA-Objektes

        static AxObjDef()
        {
            // The path is read once, when the type is first used; Init does not read it again.
            m_defFile = GlobalData.ObjectDefFile; 
            m_defs    = new Dictionary<string, ObjDefData>();
            m_pars    = new List<string>();
        } 

        // die Enumeration der Attributdefinitionen
        static public IEnumerable<ObjDefData> Defs
        {
            get { return m_defs.Values; }
        }

        // die Enumeration der Relationdefinitionen
        static public IEnumerable<ObjDefData> RelDefs
        {
            get { return m_defs.Values.Where(d => d.Attr != null && d.Attr.AttrType == AxAttrType.Relation); }
        }

        static public void Clear()
        {
            m_axObj     = null;
            m_axName    = "";
            m_defs.Clear();
            m_pars.Clear();
        }

        static public void Init(AA_Objekt axObj)
        {
            Type type = axObj.GetType();
            // Clearing first is needed because m_defs.Add throws on a key left over from an
            // earlier Init.
            Clear();
            m_axObj     = axObj;
            // The ToString text is used as the element name in both the definition file and the
            // style data.
            m_axName    = axObj.ToString();

            foreach (PropertyInfo pi in type.GetProperties())
            {
                ObjDefData def = new ObjDefData(pi);
                m_defs.Add(pi.Name, def);   
            }
            // Hard-coded links run before the file is read, so an XML entry with the same property
            // name replaces them.
            AttrLinkAA();
            LoadAttr();
        }

        // Attributdefinition einem vorhandenen Property zuordnen
        static void LinkAttrDef(AxAttrType attrType, string bez, string kenn, string typ, string kard, string ziel)
        {
            ObjDefData def;

            // Names that are not properties of the current object are ignored.
            if (m_defs.TryGetValue(bez, out def))
            {
                def.Attr = new AxAttrDef(attrType, bez, kenn, typ, kard, ziel);
            }
        }

        // AttributDefinitionen 'Hartkodierung' die in AA_Objekt.xml kompliziert implementiert sind
        static private void AttrLinkAA()
        {
            LinkAttrDef(AxAttrType.Attribute, "identifikator",         "oid",   "string",                 "", "");
            LinkAttrDef(AxAttrType.Attribute, "lebenszeitintervall",   "lzi",   "AA_Lebenszeitintervall", "", "");
            LinkAttrDef(AxAttrType.Attribute, "modellart",             "mat",   "AA_Modellart",           "", "");
            LinkAttrDef(AxAttrType.Attribute, "anlass",                "anl",   "string",                 "", "");
            LinkAttrDef(AxAttrType.Relation,  "zeigtAufExternes",      "r_fdv", "",                       "", "AA_Fachdatenverbindung");
            LinkAttrDef(AxAttrType.Relation,  "istTeilVon",            "r_itv", "",                       "", "AA_ZUSO");
        }

        // die konkreten AA-Klassen
        static private void LoadAttr()
        {
            XElement xeObj;
            // The file is loaded again on every Init; the root must hold an element named after
            // the object, or AttrFromXml gets null.
            XDocument xdRoot = XDocument.Load(m_defFile);
            xeObj = xdRoot.Root.Element(m_axName);
            AttrFromXml(xeObj);

            // ermittele die Ableitungen
            string[] arr = m_pars.ToArray<string>();

            // die allgemeinere Attribute aus den Unterklassen
            for (int i = 0; i < arr.Length; i++)
            {
                if(arr[i].StartsWith("AX_"))
                {
                    xeObj   = xdRoot.Root.Element(arr[i]);
                    if(xeObj != null)
                    {
                        // A parent's entry replaces a definition the class itself already set for
                        // the same property, because the last assignment wins.
                        AttrFromXml(xeObj);
                    }
                }
            }
        }

        /// <summary>
        /// Reads three optional sections of one class element: plain attributes, relations and the
        /// parent list.
        /// </summary>
        static public void AttrFromXml(XElement xeObj)
        {
            string         sKey;
            ObjDefData     objDef;
            AxAttrDef      attrDef;
            XElement       xeAttr;

            xeAttr = xeObj.Element("Attributen");
            
            if (xeAttr != null)
            {
                foreach(XElement xe in xeAttr.Elements())
                {
                    sKey = xe.Name.LocalName;
                    if(m_defs.TryGetValue(sKey, out objDef))
                    {
                        // Plain attributes take Typ and no target; an earlier definition of the
                        // same property is overwritten.
                        attrDef  = new AxAttrDef(AxAttrType.Attribute, sKey, Alkis.Attribute(xe, "Kenn"), Alkis.Attribute(xe, "Typ"), Alkis.Attribute(xe, "Kard"), "");
                        objDef.Attr = attrDef;
                    }
                }
            }
            // Relationen auslesen
            xeAttr = xeObj.Element("Relationen");   
            if (xeAttr != null)
            {
                foreach(XElement xe in xeAttr.Elements())
                {
                    sKey = xe.Name.LocalName;
                    if(m_defs.TryGetValue(sKey, out objDef))
                    {
                        attrDef     = new AxAttrDef(AxAttrType.Relation, sKey, Alkis.Attribute(xe, "Kenn"), "", Alkis.Attribute(xe, "Kard"), Alkis.Attribute(xe, "Ziel"));
                        objDef.Attr = attrDef;
                    }
                }
            }

            xeAttr = xeObj.Element("Abgeleitet_aus");
            if(xeAttr != null)
            {
                foreach(XElement xe in xeAttr.Elements())
                {
                    m_pars.Add(xe.Name.LocalName);
                }
            }
        }

        /// <summary>
        /// Returns null both for an unknown name and for a property without a definition.
        /// </summary>
        static public AxAttrDef GetAttr(string bez)
        {
            ObjDefData objDef = null;
            AxAttrDef attr    = null;
            if(m_defs.TryGetValue(bez,out objDef))
            {
                attr = objDef.Attr;
            }
            return attr;
        }

        /// <summary>
        /// Returns "" when no definition is found; relations carry the target class name read from
        /// "Ziel".
        /// </summary>
        static public string GetRelZiel(string bez)
        {
            string sZiel = "";
            AxAttrDef attr = GetAttr(bez);
            if(attr != null)
            {
                sZiel = attr.Ziel;
            }
            return sZiel;
        }

        /// <summary>
        /// Matches the type name ending in "Int32]", as printed for Nullable&lt;Int32&gt;, and a plain
        /// int, which prints as "System.Int32". Other types are returned as a string.
        /// int.Parse throws on an empty or non-numeric Value.
        /// </summary>
        static object Convert(Type type, string value)
        {
            string sType = type.ToString();
            if (sType.EndsWith("Int32]") || sType == "System.Int32")
            {
                return int.Parse(value);
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Needs Init first, and lebenszeitintervall and modellart must already be non-null
        /// sub-objects; otherwise this throws NullReferenceException.
        /// </summary>
        static public void InitAA_Objekt()
        {
            m_axObj.identifikator               = ProjFlow.NextOid;
            m_axObj.lebenszeitintervall.beginnt = DateTime.Now;
            m_axObj.modellart.advStandardModell = "DLKM"; 
        }

        // dynamische Initialisierung des AX_-Objektes
        static public void InitAxObj()
        {
            XElement xeStyle = IpDataStyle.GetStyle(m_axName);

            // The base fields are set before the style is applied, so style elements with the same
            // names overwrite them.
            InitAA_Objekt();

            if (xeStyle != null)
            {
                XElement xeAttr;
                ObjDefData objDef;

                foreach (KeyValuePair<string, ObjDefData> kvp in m_defs)
                {
                    objDef = kvp.Value;


                    xeAttr = xeStyle.Element(kvp.Key);
                    if (xeAttr != null)
                    {
                        Type type = objDef.PropInfo.PropertyType;

                        // An element with children creates a new sub-object that replaces the
                        // current value; a leaf element sets its "Value" attribute directly.
                        if (xeAttr.HasElements)
                        {
                            objDef.PropInfo.SetValue(m_axObj, InitAxSubObj(type, xeAttr),null);  // Unterobjekt des AA_Objektes
                        }
                        else
                        {
                           objDef.PropInfo.SetValue(m_axObj, Convert(type, Alkis.Attribute(xeAttr, "Value")), null);
                        }
                    }
                }

                
            }
        }

        static private object InitAxSubObj(Type type, XElement xeStyle)
        {
            // The property type needs a public parameterless constructor; its properties that have
            // no style element keep their default values.
            object obj = Activator.CreateInstance(type);
            Type pt;
            XElement xeProp;
            foreach (PropertyInfo pi in type.GetProperties())
            {
                pt = pi.PropertyType;
                xeProp = xeStyle.Element(pi.Name);
                if(xeProp != null)
                {
                    // Only int and nullable int values are converted; any other property type must
                    // accept a string, or SetValue throws.
                    pi.SetValue(obj, Convert(pt, Alkis.Attribute(xeProp, "Value")), null);
                }
            }
            return obj;
        }

        /// <summary>
        /// Checks only properties whose cardinality starts with "1".
        /// </summary>
        static public bool ValidateAxObj()
        {
            Type typeStr = typeof(string);

            foreach (KeyValuePair<string, ObjDefData> kvp in m_defs)
            {
                
                ObjDefData objDef = kvp.Value;
                if (objDef.Attr != null && objDef.Attr.IsLeast)
                {
                    object value = objDef.PropInfo.GetValue(m_axObj,null); // Get des Properties
                    // Only string properties are also tested for ""; a plain int is never null and
                    // is never reported.
                    if (value == null || (objDef.PropInfo.PropertyType == typeStr && (value as string) == ""))
                    {
                        IpaMessage.AddMsg(objDef.PropInfo.Name, "Attribut darf nicht leer sein!");
                    }
                }
            }
            // The result comes from the shared message count, so messages added before this call
            // also make it false.
            return IpaMessage.MsgCount == 0;
        }
    }
}
