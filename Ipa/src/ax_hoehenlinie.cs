/*
 * Gives AX_Hoehenlinie, on the AU_Linienobjekt base, an optional hoeheVonHoehenlinie double and an
 * optional nested AX_DQMitDatenerhebung. The height is stored with the Undef marker and exposed as
 * a nullable double. The nested object stays null until the property getter reads it or the XML is
 * parsed. Text is converted through Alkis.StrToDouble on reading and Alkis.DoubleToStr on writing.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_Hoehenlinie : AU_Linienobjekt
	{
		private double hhl;	// hoeheVonHoehenlinie (0..1)
		private AX_DQMitDatenerhebung daq;	// qualitaetsangaben (0..1)

		public AX_Hoehenlinie() { Init(); }
		public AX_Hoehenlinie( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out hhl );
			daq = null;
		}

		[Category( "AX_Hoehenlinie" )]
		public double? hoeheVonHoehenlinie {
			get { return Undef.Is( hhl ) ? (double?)null : hhl; }
			// Setting null marks the height undefined instead of storing a number, so assigning
			// hoeheVonHoehenlinie = null makes FillXml skip the element.
			set { if( value != null ) { hhl = (double)value; } else { Undef.Set( out hhl ); } }
		}
	
		[Category( "AX_Hoehenlinie" ),
		 TypeConverter( typeof( ExpandableObjectConverter ) ),
		]
		public AX_DQMitDatenerhebung qualitaetsangaben {
			get { if( daq == null ) { daq = new AX_DQMitDatenerhebung( ); } return daq; }
			set { daq = value; }
		}
	

		public override bool IsUndef()
		{
			return base.IsUndef() && Undef.Is( hhl ) && ( daq == null || daq.IsUndef() );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				if( xe.Name.LocalName == "hoeheVonHoehenlinie" ) { hhl = Alkis.StrToDouble( xe.Value ); }
				else if( xe.Name.LocalName == "qualitaetsangaben" ) { if( daq == null ) { daq = new AX_DQMitDatenerhebung( xe ); } else { daq.FromXml( xe ); } }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( !Undef.Is( hhl ) ) { xeParent.Add( Alkis.Element( "hoeheVonHoehenlinie", Alkis.DoubleToStr( hhl ) ) ); }
			if( daq != null && !daq.IsUndef() ) { xeParent.Add( daq.ToXml( "qualitaetsangaben" ) ); }
		}

	}

}
