/*
 * Adds an optional name string to the AX_TatsaechlicheNutzung base for AX_Moor, reads it from a
 * name child element, and writes it back after the base content only when it is not at the Undef
 * marker.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_Moor : AX_TatsaechlicheNutzung
	{
		private string nam;		// name (0..1)

		public AX_Moor() { Init(); }
		public AX_Moor( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out nam );
		}

		[Category( "AX_Moor" )]
		public string name {
			get { return nam; }
			set { nam = value; }
		}
	
		public override bool IsUndef()
		{
			// The object is undefined only when the base is undefined and name was never set.
			return base.IsUndef() && Undef.Is( nam );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				if( xe.Name.LocalName == "name" ) { nam = xe.Value; }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( !Undef.Is( nam ) ) { xeParent.Add( Alkis.Element( "name", nam ) ); }
		}

	}

}
