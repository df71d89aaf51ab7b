/*
 * Extends AX_Gebiet with a nested AX_Gemeindekennzeichen and an optional gemeindeflaeche number.
 * The key object stays null until the property getter or FromXml creates it, and it counts as
 * absent while it is null or undefined. The area is held with the Undef marker and exposed as a
 * nullable double, converted through Alkis.StrToDouble and Alkis.DoubleToStr.
 */
using System.ComponentModel;     // Category
using System.Drawing.Design;     // UITypeEditor

using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
	public class AX_KommunalesGebiet : AX_Gebiet
	{
		private AX_Gemeindekennzeichen gkz;	// gemeindekennzeichen (1)
		private double gdf;		// gemeindeflaeche (0..1)

		public AX_KommunalesGebiet() { Init(); }
		public AX_KommunalesGebiet( XElement xeParent ) { Init(); FromXml( xeParent ); }

		public override void Init()
		{
			base.Init();

			gkz = null;
			Undef.Set( out gdf );
		}

		[Category( "AX_KommunalesGebiet" ),
		 TypeConverter( typeof( ExpandableObjectConverter ) ),
		]
		public AX_Gemeindekennzeichen gemeindekennzeichen {
			get { if( gkz == null ) { gkz = new AX_Gemeindekennzeichen( ); } return gkz; }
			set { gkz = value; }
		}
	
		[Category( "AX_KommunalesGebiet" )]
		public double? gemeindeflaeche {
			get { return Undef.Is( gdf ) ? (double?)null : gdf; }
			set { if( value != null ) { gdf = (double)value; } else { Undef.Set( out gdf ); } }
		}
	

		public override bool IsUndef()
		{
			// Both the null check and gkz.IsUndef() are needed, because merely reading
			// gemeindekennzeichen creates an empty key object.
			return base.IsUndef() && ( gkz == null || gkz.IsUndef() ) && Undef.Is( gdf );
		}

		public override void FromXml( XElement xeParent )
		{
			base.FromXml( xeParent );

			foreach( XElement xe in xeParent.Elements() ) {
				// A repeated gemeindekennzeichen element is read into the existing object instead
				// of replacing it.
				if( xe.Name.LocalName == "gemeindekennzeichen" ) { if( gkz == null ) { gkz = new AX_Gemeindekennzeichen( xe ); } else { gkz.FromXml( xe ); } }
				else if( xe.Name.LocalName == "gemeindeflaeche" ) { gdf = Alkis.StrToDouble( xe.Value ); }
			}
		}

		public override void FillXml( XElement xeParent )
		{
			base.FillXml( xeParent );

			if( gkz != null && !gkz.IsUndef() ) { xeParent.Add( gkz.ToXml( "gemeindekennzeichen" ) ); }
			if( !Undef.Is( gdf ) ) { xeParent.Add( Alkis.Element( "gemeindeflaeche", Alkis.DoubleToStr( gdf ) ) ); }
		}

	}

}
