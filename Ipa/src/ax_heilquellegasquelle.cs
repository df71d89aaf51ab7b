/*
 * Adds art, hydrologischesMerkmal and name strings to the point-object base for
 * AX_HeilquelleGasquelle. Both constructors run Init first, so every field starts at the Undef
 * marker; the XML constructor then lets FromXml fill whatever elements are present. FillXml writes
 * the base content and then the set fields in the fixed order art, hydrologischesMerkmal, name,
 * skipping undefined ones, so a read-then-write round trip leaves out elements that were absent.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_HeilquelleGasquelle : AX_BauwerkeEinrichtungen_SA_AU_Punktobjekt
	{
		private string m_art;	// art (1)
		private string hyd;		// hydrologischesMerkmal (0..1)
		private string nam;		// name (0..1)

		public AX_HeilquelleGasquelle() { Init(); }
		public AX_HeilquelleGasquelle( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out m_art );
			Undef.Set( out hyd );
			Undef.Set( out nam );
		}

		/// <summary>
		/// Category groups the property in a property grid, and the Editor attribute attaches
		/// SelectEditor as its UITypeEditor.
		/// </summary>
		[Category( "AX_HeilquelleGasquelle" ),
		 Editor( typeof( SelectEditor ), typeof( UITypeEditor ) ),
		]
		public string art {
			get { return m_art; }
			set { m_art = value; }
		}
	
		[Category( "AX_HeilquelleGasquelle" ),
		 Editor( typeof( SelectEditor ), typeof( UITypeEditor ) ),
		]
		public string hydrologischesMerkmal {
			get { return hyd; }
			set { hyd = value; }
		}
	
		[Category( "AX_HeilquelleGasquelle" )]
		public string name {
			get { return nam; }
			set { nam = value; }
		}
	

		public override bool IsUndef()
		{
			return base.IsUndef() && Undef.Is( m_art ) && Undef.Is( hyd ) && Undef.Is( nam );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				// Only the local name is compared, so namespace prefixes are ignored; a repeated
				// element overwrites the earlier value.
				if( xe.Name.LocalName == "art" ) { m_art = xe.Value; }
				else if( xe.Name.LocalName == "hydrologischesMerkmal" ) { hyd = xe.Value; }
				else if( xe.Name.LocalName == "name" ) { nam = xe.Value; }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( !Undef.Is( m_art ) ) { xeParent.Add( Alkis.Element( "art", m_art ) ); }
			if( !Undef.Is( hyd ) ) { xeParent.Add( Alkis.Element( "hydrologischesMerkmal", hyd ) ); }
			if( !Undef.Is( nam ) ) { xeParent.Add( Alkis.Element( "name", nam ) ); }
		}

	}

}
