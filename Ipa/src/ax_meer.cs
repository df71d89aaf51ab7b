/*
 * Models AX_Meer on AX_TatsaechlicheNutzung with funktion, bezeichnung and tidemerkmal strings,
 * plus a name held as a nested AX_Lagebezeichnung rather than a string. Init marks the strings
 * undefined and sets the name object to null. FromXml reads all four from child elements after the
 * base has run. FillXml writes the defined ones in the order funktion, name, bezeichnung,
 * tidemerkmal.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_Meer : AX_TatsaechlicheNutzung
	{
		private string fkt;		// funktion (0..1)
		private AX_Lagebezeichnung nam;	// name (0..1)
		private string bez;		// bezeichnung (0..1)
		private string tid;		// tidemerkmal (0..1)

		public AX_Meer() { Init(); }
		public AX_Meer( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out fkt );
			nam = null;
			Undef.Set( out bez );
			Undef.Set( out tid );
		}

		[Category( "AX_Meer" ),
		 Editor( typeof( SelectEditor ), typeof( UITypeEditor ) ),
		]
		public string funktion {
			get { return fkt; }
			set { fkt = value; }
		}
	
		[Category( "AX_Meer" ),
		 TypeConverter( typeof( ExpandableObjectConverter ) ),
		]
		public AX_Lagebezeichnung name {
			// This name is an object created empty on first read, not a string; FillXml serialises
			// it through nam.ToXml only once it is defined.
			get { if( nam == null ) { nam = new AX_Lagebezeichnung( ); } return nam; }
			set { nam = value; }
		}
	
		[Category( "AX_Meer" )]
		public string bezeichnung {
			get { return bez; }
			set { bez = value; }
		}
	
		[Category( "AX_Meer" ),
		 Editor( typeof( SelectEditor ), typeof( UITypeEditor ) ),
		]
		public string tidemerkmal {
			get { return tid; }
			set { tid = value; }
		}
	

		public override bool IsUndef()
		{
			// Example: an object whose only set value is tidemerkmal fails the last term and is
			// therefore reported as defined.
			return base.IsUndef() && Undef.Is( fkt ) && ( nam == null || nam.IsUndef() ) && Undef.Is( bez ) && Undef.Is( tid );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				if( xe.Name.LocalName == "funktion" ) { fkt = xe.Value; }
				else if( xe.Name.LocalName == "name" ) { if( nam == null ) { nam = new AX_Lagebezeichnung( xe ); } else { nam.FromXml( xe ); } }
				else if( xe.Name.LocalName == "bezeichnung" ) { bez = xe.Value; }
				else if( xe.Name.LocalName == "tidemerkmal" ) { tid = xe.Value; }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( !Undef.Is( fkt ) ) { xeParent.Add( Alkis.Element( "funktion", fkt ) ); }
			if( nam != null && !nam.IsUndef() ) { xeParent.Add( nam.ToXml( "name" ) ); }
			if( !Undef.Is( bez ) ) { xeParent.Add( Alkis.Element( "bezeichnung", bez ) ); }
			if( !Undef.Is( tid ) ) { xeParent.Add( Alkis.Element( "tidemerkmal", tid ) ); }
		}

	}

}
