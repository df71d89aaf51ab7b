using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ADOX;

namespace Ipa
{
	/// <summary>Dialog for FindObject, Printing</summary>
	public enum IpaForm {
		/// <summary>Dialog for find objects</summary>
		FindObj = 0,
		/// <summary>Dialog for printing parameter</summary>
		PrintConfig = 1,
		/// <summary>Dialog for selecting objects</summary>
		Select = 2,
		/// <summary>Dialog for select text configuration</summary>
		Text = 3
	}

	/// <summary>Type of file action</summary>
	public enum AppStartCode {
		/// <summary>
		/// Zero value, meaning no pending file action.
		/// </summary>
		None,

		/// <summary>Open Project</summary>
		Open,

		/// <summary>Import Shape file</summary>
		ImportFile,

		/// <summary>Delete file</summary>
		DeleteFile
	}

	/// <summary>Type of AX attribute</summary>
	public enum AxAttrType {
		/// <summary>
		/// Explicit values mark these enums as persisted or compared by number; reordering members
		/// would change stored meaning.
		/// </summary>
		Attribute = 0,
		Relation = 1
	}

	/// <summary>Type of AX point</summary>
	public enum AxPointType : byte {
		Unknown = 0,
		AX_PunktortAG = 1,
		AX_PunktortAU = 2,
		AX_PunktortTA = 3,
		AX_Grenzpunkt = 4
	}

	/// <summary>Data type for formatting</summary>
	public enum FmtDataType {
		dtInt = 0,
		dtDouble = 1,
		dtString = 2
	}

	/// <summary>Type of found point</summary>
	public enum FoundType {
		None = 0,
		Startpoint = 1,
		Midpoint = 2,
		Endpoint = 3,
		FirstPoint = 4
	}

	/// <summary>Graphic point symbol</summary>
	public enum GrPointType {
		Triangle = 0,
		Circle = 1,
		Cross = 2,
		Rectangle = 3
	}

	/// <summary>Graphic text style</summary>
	public enum GrTextStyle {
		Normal = 0,
		Bold = 1,
		Italic = 2,
		Underline = 3,
		Strikeout = 4
	}

	/// <summary>Content of graphic view</summary>
	public enum GraphContent {
		None = 0,
		AxObj = 1,
		Curve = 2,
		Point = 3,
		Image = 4
	}

	/// <summary>Interface for changing a geometry.</summary>
	public interface IGml_Change {
		TreeViewItem ChangeGeometry(TreeView tvGeometry, TreeViewItem parent, IpGeomType type);
	}

	/// <summary>Interface for creating a geometry.</summary>
	public interface IGml_Create {
		TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type);
	}

	/// <summary>Interface for graphic objects.</summary>
	public interface IGraph {
		IpGeomType GeomType { get; }
		bool HasGeometry { get; }
		Geometry GetGeometry();
		Rect Bounds { get; }
		void Draw(GraphView grView, bool selected);
		TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent);
		TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type);
		void CollectCurve(List<IGraph> curves);
		Gml_Point GetPoint();
	}

	/// <summary>Type of data item</summary>
	public enum IpDataType {
		None = 0,
		AxObj = 1,
		AxAttr = 2,
		Point = 3,
		Image = 4,
		Curve = 5,
		ProjGroup = 6,
		Project = 7
	}

	/// <summary>Edit state</summary>
	public enum IpEditState {
		None = 0,
		New = 1,
		Browse = 2,
		Edit = 3,
		Delete = 4
	}

	/// <summary>Geometry edit state</summary>
	public enum IpGeomState {
		None = 0,
		Browse = 1,
		// Other name of None.
		Off = None,
		New = 2,
		Replace = 3,
		Insert = 4,
		Append = 5
	}

	/// <summary>Type of geometry</summary>
	public enum IpGeomType {
		None = 0,
		SurfaceCol = 1,
		Surface = 2,
		CurveCol = 3,
		Curve = 4,
		Point = 5,
		Image = 6,
		GeoPoint = 7
	}

	/// <summary>State of project</summary>
	public enum ProjectState {
		None = 0,
		Open = 1,
		Edit = 2,
		Show = 3
	}

	/// <summary>Option for selection</summary>
	public enum SelOption {
		/// <summary>
		/// Spelling "CaseSensive" is part of the public name; renaming it breaks callers.
		/// </summary>
		CaseSensive = 0,
		PartString = 1,
		RegularString = 2
	}

	/// <summary>Kind of a node of the catalog tree: its depth, which the node's Tag holds.</summary>
	public enum NodeType {
		Munic = 1,
		Obj = 3
	}

	/// <summary>Type of visual element</summary>
	public enum VisualType : byte {
		AxObj = 0,
		ApPre = 1,
		AxPoint = 2,
		AxLage = 3,
		AxText = 4,
		Curve = 5,
		Point = 6,
		RefPoint = 7,
		Image = 8,
		PointGroup = 9,
		PointText = 10,
		SelectPoint = 11,
		SelectGeom = 12,
		EditorGeom = 13,
		HelpGeom = 14,
		// Other names of the kinds above.
		Geom = AxObj,
		VT_AXGRAPH = AxObj,
		Prepared = ApPre,
		VT_APGRAPH = ApPre,
		VT_AXLAGE = AxLage,
		VT_AXGRENZPUNKT = AxPoint,
		Graph = Curve,
		Bitmap = Image,
		RefPointText = PointText,
		FoundPoint = SelectPoint,
		Select = SelectGeom,
		Edit = EditorGeom
	}

	/// <summary>
	/// Callback receiving a client socket together with the message read from it.
	/// </summary>
	public delegate void ServerListen(Socket socket, string inMsg);
	public delegate void ServerConnect(Socket socket);
	public delegate void ShowAxGraph(object selGraph, object structParent, List<IGraph> selGraphs);
}
