/*
 * Objects that convert themselves to and from an XML element.
 */
using System.Xml.Linq;

namespace CydaTo
{
	public interface IXmlObj
	{
		XElement ToXml(string name);
		void FromXml(XElement element);
	}
}
