using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Media;
using System.Windows.Controls;

namespace Ipa
{
    /// <summary>
    /// A patch of a GML Surface; Gml_PolygonPatch is the one kind the surfaces hold.
    /// </summary>
    public abstract class Gml_SurfacePatch
    {
        public Gml_SurfacePatch()
        {
        }

        public abstract PathGeometry Geometry { get; }

        public abstract bool IsUndef();

        public abstract void FromXml(XElement xeParent);

        public abstract XElement ToXml();

        public abstract TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent);

        public abstract void CollectCurve(List<IGraph> curves);
    }
}
