/*
 * Adds a name string, a zustand string and an optional AX_DQMitDatenerhebung to an AU_Punktobjekt
 * for AX_Hoehleneingang. Init marks both strings undefined and drops any nested object. FromXml
 * fills the fields from matching child elements. FillXml writes only defined values after the base
 * content, in the order name, zustand, qualitaetsangaben.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_Hoehleneingang : AU_Punktobjekt
	{
		private string nam;		// name (0..1)
		private string zus;		// zustand (0..1)
		private AX_DQMitDatenerhebung daq;	// qualitaetsangaben (0..1)

		public AX_Hoehleneingang() { Init(); }
		public AX_Hoehleneingang( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out nam );
			Undef.Set( out zus );
			daq = null;
		}

		[Category( "AX_Hoehleneingang" )]
		public string name {
			get { return nam; }
			set { nam = value; }
		}
	
		[Category( "AX_Hoehleneingang" ),
		 Editor( typeof( SelectEditor ), typeof( UITypeEditor ) ),
		]
		public string zustand {
			get { return zus; }
			set { zus = value; }
		}
	
		[Category( "AX_Hoehleneingang" ),
		 TypeConverter( typeof( ExpandableObjectConverter ) ),
		]
		public AX_DQMitDatenerhebung qualitaetsangaben {
			// The getter creates an empty AX_DQMitDatenerhebung on first read so a property grid
			// can expand it; IsUndef and FillXml treat that empty object the same as null.
			get { if( daq == null ) { daq = new AX_DQMitDatenerhebung( ); } return daq; }
			set { daq = value; }
		}
	

		public override bool IsUndef()
		{
			// Example: with only zustand set, the Undef.Is( zus ) term is false, so the whole
			// object is reported as defined.
			return base.IsUndef() && Undef.Is( nam ) && Undef.Is( zus ) && ( daq == null || daq.IsUndef() );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				if( xe.Name.LocalName == "name" ) { nam = xe.Value; }
				else if( xe.Name.LocalName == "zustand" ) { zus = xe.Value; }
				else if( xe.Name.LocalName == "qualitaetsangaben" ) { if( daq == null ) { daq = new AX_DQMitDatenerhebung( xe ); } else { daq.FromXml( xe ); } }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( !Undef.Is( nam ) ) { xeParent.Add( Alkis.Element( "name", nam ) ); }
			if( !Undef.Is( zus ) ) { xeParent.Add( Alkis.Element( "zustand", zus ) ); }
			if( daq != null && !daq.IsUndef() ) { xeParent.Add( daq.ToXml( "qualitaetsangaben" ) ); }
		}

	}

}
