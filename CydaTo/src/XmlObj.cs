using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace CydaTo
{
	/// <summary>
	/// IXmlObj 인터페이스 구현 지원함수
	/// </summary>
	public static class XmlObj
	{
		/// <summary>
		/// Shared state for every caller: one Init replaces the root, so building or reading two
		/// objects at once through this class mixes them up.
		/// </summary>
		static XElement m_Root;

		/// <summary>
		/// Builds an empty root in the default namespace with the GML, ISO, OWS, WFS, XLink, XSI
		/// and OGC prefixes declared, so child elements in those namespaces serialize with short
		/// prefixes. Does not touch m_Root.
		/// </summary>
		public static XElement CreateAxRoot(string name)
		{
			XElement root = null;
			XNamespace def = @"http://www.adv-online.de/namespaces/adv/gid/6.0";
			// Same URI as def; no xmlns attribute is added for it or for loc, so neither prefix
			// appears in the output.
			XNamespace aax = @"http://www.adv-online.de/namespaces/adv/gid/6.0";
			XNamespace gml = @"http://www.opengis.net/gml/3.2";
			XNamespace gco = @"http://www.isotc211.org/2005/gco";
			XNamespace gmd = @"http://www.isotc211.org/2005/gmd";
			XNamespace ows = @"http://www.opengis.net/ows";
			XNamespace wfs = @"http://www.adv-online.de/namespaces/adv/gid/wfs";
			XNamespace wfsext = @"http://www.adv-online.de/namespaces/adv/gid/wfsext";
			XNamespace xlink = @"http://www.w3.org/1999/xlink";
			XNamespace xsi = @"http://www.w3.org/2001/XMLSchema-instance";
			XNamespace ogc = @"http://www.adv-online.de/namespaces/adv/gid/ogc";
			XNamespace loc = @"http://www.adv-online.de/namespaces/adv/gid/6.0 NAS-Operationen.xsd";

			root = new XElement(def + name,
				new XAttribute(XNamespace.Xmlns + "gml", gml),
				new XAttribute(XNamespace.Xmlns + "gco", gco),
				new XAttribute(XNamespace.Xmlns + "gmd", gmd),
				new XAttribute(XNamespace.Xmlns + "ows", ows),
				new XAttribute(XNamespace.Xmlns + "wfs", wfs),
				new XAttribute(XNamespace.Xmlns + "wfsext", wfsext),
				new XAttribute(XNamespace.Xmlns + "xlink", xlink),
				new XAttribute(XNamespace.Xmlns + "xsi", xsi),
				new XAttribute(XNamespace.Xmlns + "ogc", ogc));

			return root;            
		}

		#region Root
		/// <summary>
		/// 이름으로 root element 생성
		/// </summary>
		/// <param name="name"></param>
		/// <param name="obj"></param>
		public static void Init(string name, object obj)
		{
			// Element is named after the runtime type of obj, and the name passed in goes into the
			// ObjName attribute read back by GetObjName.
			m_Root = new XElement(obj.GetType().Name,
				new XAttribute("ObjName", name));
		}

		/// <summary>
		/// 이름으로 root element 생성
		/// </summary>
		/// <param name="name"></param>
		public static void Init(string name)
		{
			m_Root = new XElement(name);
		}

		/// <summary>
		/// 구조 객체의 xml 객체로 부터 root element 생성
		/// </summary>
		/// <param name="element"></param>
		public static void Init(XElement element)
		{
			// Keeps a reference, not a copy, so later Add calls change the caller's element.
			m_Root = element;
		}

		/// <summary>
		/// root element 제거
		/// </summary>
		public static void Clear()
		{
			m_Root = null;
		}

		/// <summary>
		/// root element(Xml객체) access
		/// </summary>
		/// <returns></returns>
		public static XElement Xml
		{
			get
			{
				return m_Root;
			}
		}
		#endregion

		#region member
		/// <summary>
		/// 값을 의미하는 어트리뷰트 추가
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public static void AddValue(string name, string value)
		{
			// Every Add call needs a prior Init; with m_Root null this throws. Adding a name that
			// already exists on the root throws from XElement.
			m_Root.Add(new XAttribute(name, value));
		}

		/// <summary>
		/// bool 값을 의미하는 어트리뷰트 추가
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public static void AddBool(string name, bool value)
		{
			AddValue(name, value.ToString());
		}

		/// <summary>
		/// Char 값을 의미하는 어트리뷰트 추가
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public static void AddChar(string name, Char value)
		{
			AddValue(name, value.ToString());
		}

		/// <summary>
		/// int 값을 의미하는 어트리뷰트 추가
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public static void AddInt(string name, int value)
		{
			AddValue(name, value.ToString());
		}

		/// <summary>
		/// double 값을 의미하는 어트리뷰트 추가 (precision은 소수점 이하 자리수)
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		/// <param name="precision"></param>
		public static void AddFloat(string name, double value, int precision)
		{
			// DoubleToStr always writes '.' as decimal separator, e.g. 3.14159 with precision 2
			// gives "3.14".
			AddValue(name, CydaTo.DoubleToStr(value, precision));
		}

		/// <summary>
		/// string 값을 의미하는 어트리뷰트 추가
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public static void AddStr(string name, string value)
		{
			AddValue(name, value);
		}

		/// <summary>
		/// enum 값을 의미하는 어트리뷰트 추가
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public static void AddEnum(string name, Enum value)
		{
			AddValue(name, value.ToString());
		}

		/// <summary>
		/// Color 값을 의미하는 어트리뷰트 추가
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public static void AddColor(string name, System.Windows.Media.Color value)
		{
			AddValue(name, value.ToString());
		}

		/// <summary>
		/// IXmlObj 인터페이스를 갖는 객체 추가
		/// </summary>
		/// <param name="name"></param>
		/// <param name="obj"></param>
		public static void AddSubObj(string name, IXmlObj obj)
		{
			// The sub-object builds its own element; if its ToXml goes through this class it
			// replaces m_Root, so the parent must be kept elsewhere.
			m_Root.Add(obj.ToXml(name));
		}
		#endregion

		#region get
		/// <summary>
		/// 값을 의미하는 어트리뷰트 엑세스
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string GetValue(string name)
		{
			// Throws NullReferenceException when the attribute is missing; there is no default
			// value.
			return m_Root.Attribute(name).Value.ToString();
		}

		/// <summary>
		/// 객체 이름 엑세스
		/// </summary>
		/// <returns></returns>
		public static string GetObjName()
		{
			return GetValue("ObjName");
		}

		/// <summary>
		/// 이름에 해당하는 bool 값 엑세스
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static bool GetBool(string name)
		{
			return bool.Parse(GetValue(name));
		}

		/// <summary>
		/// 이름에 해당하는 Char 값 엑세스
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static Char GetChar(string name)
		{
			return Char.Parse(GetValue(name));
		}

		/// <summary>
		/// 이름에 해당하는 int 값 엑세스
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static int GetInt(string name)
		{
			return Int32.Parse(GetValue(name));
		}

		/// <summary>
		/// 이름에 해당하는 double 값 엑세스
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static double GetFloat(string name)
		{
			// AddFloat always writes '.', so the value is read the same way under every culture.
			return double.Parse(GetValue(name), System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// 이름에 해당하는 string 값 엑세스
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string GetStr(string name)
		{
			return GetValue(name);
		}

		/// <summary>
		/// 이름에 해당하는 enum 값 엑세스
		/// </summary>
		/// <param name="enumType"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public static object GetEnum(Type enumType, string name)
		{
			return Enum.Parse(enumType, GetValue(name));
		}

		/// <summary>
		/// 이름에 해당하는 Color 값 엑세스
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static System.Windows.Media.Color GetColor(string name)
		{
			// Reads the form written by Color.ToString, e.g. "#FF112233".
			return (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(GetValue(name));
		}

		/// <summary>
		/// 이름에 해당하는 서브 객체 Xml 객체 엑세스
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static XElement GetSubObj(string name)
		{
			// Matches the full XName, so a namespaced child is not found by a plain local name.
			return m_Root.Element(name);
		}

		/// <summary>
		/// 이름에 해당하는 서브 객체 Xml 객체 목록 엑세스
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static IEnumerable<XElement> GetSubObjs(string name)
		{
			return m_Root.Elements(name);
		}
		#endregion
	}
}
