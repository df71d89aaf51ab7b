/*
 * Builds AX_HistorischesFlurstueck on AA_Objekt from a nachfolgerFlurstueckskennzeichen string, a
 * nested AX_Buchung_HistorischesFlurstueck and a zeitpunktDerHistorisierung DateTime. The nested
 * booking is created lazily, either by the property getter or by FromXml, and it is treated as
 * absent while it is null or undefined. The DateTime field keeps the Undef marker internally and
 * is exposed as a nullable DateTime, so a property grid can show and clear it.
 */
using System;
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_HistorischesFlurstueck : AA_Objekt
	{
		private string nfk;		// nachfolgerFlurstueckskennzeichen (0..1)
		private AX_Buchung_HistorischesFlurstueck bug;	// buchung (1)
		private DateTime zdh;	// zeitpunktDerHistorisierung (0..1)

		public AX_HistorischesFlurstueck() { Init(); }
		public AX_HistorischesFlurstueck( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out nfk );
			bug = null;
			Undef.Set( out zdh );
		}

		[Category( "AX_HistorischesFlurstueck" )]
		public string nachfolgerFlurstueckskennzeichen {
			get { return nfk; }
			set { nfk = value; }
		}
	
		[Category( "AX_HistorischesFlurstueck" ),
		 TypeConverter( typeof( ExpandableObjectConverter ) ),
		]
		public AX_Buchung_HistorischesFlurstueck buchung {
			// Reading the property creates an empty booking; FillXml still leaves it out while
			// bug.IsUndef() holds.
			get { if( bug == null ) { bug = new AX_Buchung_HistorischesFlurstueck( ); } return bug; }
			set { bug = value; }
		}
	
		[Category( "AX_HistorischesFlurstueck" ),
		 Editor( typeof( DateTimeEditor ), typeof( UITypeEditor ) ),
		]
		public DateTime? zeitpunktDerHistorisierung {
			get { return Undef.Is( zdh ) ? (DateTime?)null : zdh; }
			// Assigning null resets zdh to the Undef marker, after which the getter returns null
			// again and FillXml omits the element.
			set { if( value != null ) { zdh = (DateTime)value; } else { Undef.Set( out zdh ); } }
		}
	

		public override bool IsUndef()
		{
			return base.IsUndef() && Undef.Is( nfk ) && ( bug == null || bug.IsUndef() ) && Undef.Is( zdh );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				// A second buchung element is read into the existing object through FromXml
				// instead of replacing it.
				if( xe.Name.LocalName == "nachfolgerFlurstueckskennzeichen" ) { nfk = xe.Value; }
				else if( xe.Name.LocalName == "buchung" ) { if( bug == null ) { bug = new AX_Buchung_HistorischesFlurstueck( xe ); } else { bug.FromXml( xe ); } }
				else if( xe.Name.LocalName == "zeitpunktDerHistorisierung" ) { zdh = Alkis.StrToDateTime( xe.Value ); }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( !Undef.Is( nfk ) ) { xeParent.Add( Alkis.Element( "nachfolgerFlurstueckskennzeichen", nfk ) ); }
			if( bug != null && !bug.IsUndef() ) { xeParent.Add( bug.ToXml( "buchung" ) ); }
			if( !Undef.Is( zdh ) ) { xeParent.Add( Alkis.Element( "zeitpunktDerHistorisierung", Alkis.DateToStr( zdh ) ) ); }
		}

	}

}
