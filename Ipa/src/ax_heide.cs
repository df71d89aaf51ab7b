/*
 * Holds the optional name of an AX_Heide object on top of its AX_TatsaechlicheNutzung base, reads
 * it from and writes it to XML, and counts as undefined only while both the base and the name are
 * undefined.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_Heide : AX_TatsaechlicheNutzung
	{
		private string nam;		// name (0..1)

		public AX_Heide() { Init(); }
		public AX_Heide( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out nam );
		}

		[Category( "AX_Heide" )]
		public string name {
			get { return nam; }
			set { nam = value; }
		}
	
		public override bool IsUndef()
		{
			return base.IsUndef() && Undef.Is( nam );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				// Matching is by local name, so namespace prefixes do not matter; a repeated name
				// element overwrites the earlier value, and other element names are skipped here.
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
