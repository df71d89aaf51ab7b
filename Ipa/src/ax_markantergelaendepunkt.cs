/*
 * Adds artDesMarkantenPunktes and a nested AX_ErfassungMarkanterGelaendepunkt to an
 * AU_Punktobjekt. The string uses the Undef marker. The nested object stays null until the
 * property getter or FromXml creates it, and it counts as absent when null or undefined, so
 * IsUndef and FillXml both check for null before asking it.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_MarkanterGelaendepunkt : AU_Punktobjekt
	{
		private string amp;		// artDesMarkantenPunktes (0..1)
		private AX_ErfassungMarkanterGelaendepunkt emm;	// erfassungMarkanterGelaendepunkt (0..1)

		public AX_MarkanterGelaendepunkt() { Init(); }
		public AX_MarkanterGelaendepunkt( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			Undef.Set( out amp );
			emm = null;
		}

		[Category( "AX_MarkanterGelaendepunkt" ),
		 Editor( typeof( SelectEditor ), typeof( UITypeEditor ) ),
		]
		public string artDesMarkantenPunktes {
			get { return amp; }
			set { amp = value; }
		}
	
		/// <summary>
		/// ExpandableObjectConverter lets a property grid expand the nested object in place, and
		/// the getter's lazy creation makes that possible on a new object.
		/// </summary>
		[Category( "AX_MarkanterGelaendepunkt" ),
		 TypeConverter( typeof( ExpandableObjectConverter ) ),
		]
		public AX_ErfassungMarkanterGelaendepunkt erfassungMarkanterGelaendepunkt {
			get { if( emm == null ) { emm = new AX_ErfassungMarkanterGelaendepunkt( ); } return emm; }
			set { emm = value; }
		}
	

		public override bool IsUndef()
		{
			return base.IsUndef() && Undef.Is( amp ) && ( emm == null || emm.IsUndef() );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				if( xe.Name.LocalName == "artDesMarkantenPunktes" ) { amp = xe.Value; }
				else if( xe.Name.LocalName == "erfassungMarkanterGelaendepunkt" ) { if( emm == null ) { emm = new AX_ErfassungMarkanterGelaendepunkt( xe ); } else { emm.FromXml( xe ); } }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( !Undef.Is( amp ) ) { xeParent.Add( Alkis.Element( "artDesMarkantenPunktes", amp ) ); }
			// The element is written under the same local name that FromXml looks for, so written
			// output reads back into this field.
			if( emm != null && !emm.IsUndef() ) { xeParent.Add( emm.ToXml( "erfassungMarkanterGelaendepunkt" ) ); }
		}

	}

}
