/*
 * Represents AX_NaturUmweltOderBodenschutzrecht on the AG_Objekt base with three strings
 * (artDerFestlegung, name, bezeichnung) and two nested objects, an AX_Dienststelle_Schluessel and
 * an AX_DQMitDatenerhebung. Init marks the strings undefined and nulls both nested objects, which
 * are created lazily by their property getters or by FromXml. FillXml emits the defined members
 * after the base content in declaration order. IsUndef holds only when the base and all five
 * members are undefined.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_NaturUmweltOderBodenschutzrecht : AG_Objekt
	{
		private string adf;		// artDerFestlegung (0..1)
		private AX_Dienststelle_Schluessel afs;	// ausfuehrendeStelle (1)
		private string nam;		// name (0..1)
		private string bez;		// bezeichnung (0..1)
		private AX_DQMitDatenerhebung daq;	// qualitaetsangaben (0..1)

		public AX_NaturUmweltOderBodenschutzrecht() { Init(); }
		public AX_NaturUmweltOderBodenschutzrecht( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out adf );
			afs = null;
			Undef.Set( out nam );
			Undef.Set( out bez );
			daq = null;
		}

		[Category( "AX_NaturUmweltOderBodenschutzrecht" ),
		 Editor( typeof( SelectEditor ), typeof( UITypeEditor ) ),
		]
		public string artDerFestlegung {
			get { return adf; }
			set { adf = value; }
		}
	
		[Category( "AX_NaturUmweltOderBodenschutzrecht" ),
		 TypeConverter( typeof( ExpandableObjectConverter ) ),
		]
		public AX_Dienststelle_Schluessel ausfuehrendeStelle {
			// Reading ausfuehrendeStelle on a fresh object returns an empty key rather than null,
			// so callers can set its fields directly; an empty key is still left out of the XML.
			get { if( afs == null ) { afs = new AX_Dienststelle_Schluessel( ); } return afs; }
			set { afs = value; }
		}
	
		[Category( "AX_NaturUmweltOderBodenschutzrecht" )]
		public string name {
			get { return nam; }
			set { nam = value; }
		}
	
		[Category( "AX_NaturUmweltOderBodenschutzrecht" )]
		public string bezeichnung {
			get { return bez; }
			set { bez = value; }
		}
	
		[Category( "AX_NaturUmweltOderBodenschutzrecht" ),
		 TypeConverter( typeof( ExpandableObjectConverter ) ),
		]
		public AX_DQMitDatenerhebung qualitaetsangaben {
			get { if( daq == null ) { daq = new AX_DQMitDatenerhebung( ); } return daq; }
			set { daq = value; }
		}
	

		public override bool IsUndef()
		{
			// Nested members pass this test when null or when their own IsUndef is true, because
			// the getters may have created empty instances.
			return base.IsUndef() && Undef.Is( adf ) && ( afs == null || afs.IsUndef() ) && Undef.Is( nam ) && Undef.Is( bez ) && ( daq == null || daq.IsUndef() );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				// An existing nested object is updated in place through its FromXml, so a repeated
				// ausfuehrendeStelle or qualitaetsangaben element is read into the first instance
				// instead of replacing it.
				if( xe.Name.LocalName == "artDerFestlegung" ) { adf = xe.Value; }
				else if( xe.Name.LocalName == "ausfuehrendeStelle" ) { if( afs == null ) { afs = new AX_Dienststelle_Schluessel( xe ); } else { afs.FromXml( xe ); } }
				else if( xe.Name.LocalName == "name" ) { nam = xe.Value; }
				else if( xe.Name.LocalName == "bezeichnung" ) { bez = xe.Value; }
				else if( xe.Name.LocalName == "qualitaetsangaben" ) { if( daq == null ) { daq = new AX_DQMitDatenerhebung( xe ); } else { daq.FromXml( xe ); } }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( !Undef.Is( adf ) ) { xeParent.Add( Alkis.Element( "artDerFestlegung", adf ) ); }
			if( afs != null && !afs.IsUndef() ) { xeParent.Add( afs.ToXml( "ausfuehrendeStelle" ) ); }
			if( !Undef.Is( nam ) ) { xeParent.Add( Alkis.Element( "name", nam ) ); }
			if( !Undef.Is( bez ) ) { xeParent.Add( Alkis.Element( "bezeichnung", bez ) ); }
			if( daq != null && !daq.IsUndef() ) { xeParent.Add( daq.ToXml( "qualitaetsangaben" ) ); }
		}

	}

}
