/*
 * Adds landschaftstyp and name strings to the AU_Objekt base for AX_KleinraeumigerLandschaftsteil.
 * Each of Init, FromXml, FillXml and IsUndef calls the base version first and then handles these
 * two fields.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_KleinraeumigerLandschaftsteil : AU_Objekt
	{
		private string ltp;		// landschaftstyp (0..1)
		private string nam;		// name (0..1)

		public AX_KleinraeumigerLandschaftsteil() { Init(); }
		public AX_KleinraeumigerLandschaftsteil( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out ltp );
			Undef.Set( out nam );
		}

		[Category( "AX_KleinraeumigerLandschaftsteil" ),
		 Editor( typeof( SelectEditor ), typeof( UITypeEditor ) ),
		]
		public string landschaftstyp {
			get { return ltp; }
			set { ltp = value; }
		}
	
		[Category( "AX_KleinraeumigerLandschaftsteil" )]
		public string name {
			get { return nam; }
			set { nam = value; }
		}
	

		public override bool IsUndef()
		{
			return base.IsUndef() && Undef.Is( ltp ) && Undef.Is( nam );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				// Elements are matched on local name only. A repeated element keeps the last
				// value, and fields with no element here keep whatever they held before the call.
				if( xe.Name.LocalName == "landschaftstyp" ) { ltp = xe.Value; }
				else if( xe.Name.LocalName == "name" ) { nam = xe.Value; }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( !Undef.Is( ltp ) ) { xeParent.Add( Alkis.Element( "landschaftstyp", ltp ) ); }
			if( !Undef.Is( nam ) ) { xeParent.Add( Alkis.Element( "name", nam ) ); }
		}

	}

}
