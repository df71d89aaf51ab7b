/*
 * Extends the AX_BauwerkeEinrichtungen_SA_AG_Objekt base with archaeologischerTyp and name, both
 * plain strings that Init sets to the Undef marker. FromXml reads them from child elements by
 * local name after the base has read its own. FillXml appends them after the base output, and only
 * when they are defined.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_HistorischesBauwerkOderHistorischeEinrichtung : AX_BauwerkeEinrichtungen_SA_AG_Objekt
	{
		private string atp;		// archaeologischerTyp (1)
		private string nam;		// name (0..1)

		public AX_HistorischesBauwerkOderHistorischeEinrichtung() { Init(); }
		public AX_HistorischesBauwerkOderHistorischeEinrichtung( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out atp );
			Undef.Set( out nam );
		}

		[Category( "AX_HistorischesBauwerkOderHistorischeEinrichtung" ),
		 Editor( typeof( SelectEditor ), typeof( UITypeEditor ) ),
		]
		public string archaeologischerTyp {
			get { return atp; }
			set { atp = value; }
		}
	
		[Category( "AX_HistorischesBauwerkOderHistorischeEinrichtung" )]
		public string name {
			get { return nam; }
			set { nam = value; }
		}
	

		/// <summary>
		/// The object counts as undefined only if the base and both strings are undefined, so
		/// setting either string makes it defined.
		/// </summary>
		public override bool IsUndef()
		{
			return base.IsUndef() && Undef.Is( atp ) && Undef.Is( nam );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				if( xe.Name.LocalName == "archaeologischerTyp" ) { atp = xe.Value; }
				else if( xe.Name.LocalName == "name" ) { nam = xe.Value; }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( !Undef.Is( atp ) ) { xeParent.Add( Alkis.Element( "archaeologischerTyp", atp ) ); }
			if( !Undef.Is( nam ) ) { xeParent.Add( Alkis.Element( "name", nam ) ); }
		}

	}

}
