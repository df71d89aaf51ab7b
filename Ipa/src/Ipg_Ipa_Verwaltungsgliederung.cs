/*
 * Defines three catalog-entry classes, AX_Gemarkung, AX_GemarkungsteilFlur and AX_Gemeinde, each
 * adding two nested key objects to AX_Katalogeintrag. All three share one pattern: Init drops both
 * nested objects to null, the getters create an empty one on first read, FromXml builds or refills
 * them from child elements matched by local name, and FillXml writes each one only when it is
 * non-null and its own IsUndef is false. IsUndef reports true only when the base entry and both
 * nested objects are missing or empty.
 */
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
  /// <summary>
  /// The zst key is read and written under the element name istAmtsbezirkVon, the same name
  /// AX_Gemeinde uses.
  /// </summary>
  public class AX_Gemarkung : AX_Katalogeintrag
  {
    private AX_Gemarkung_Schluessel sll;
    private AX_Dienststelle_Schluessel zst;

    public AX_Gemarkung()
    {
      Init();
    }

    /// <summary>
    /// Init runs before FromXml so that a parent without schluessel or istAmtsbezirkVon children
    /// leaves the matching field null.
    /// </summary>
    public AX_Gemarkung( XElement xeParent )
    {
      Init();
      FromXml( xeParent );
    }

    /// <summary>
    /// The nested keys are set to null rather than reset in place, so objects handed out earlier by
    /// the getters are no longer linked to this entry.
    /// </summary>
    public override void Init()
    {
      base.Init();
      sll = null;
      zst = null;
    }

    /// <summary>
    /// The first read creates an empty key object, so callers such as a property grid never get
    /// null. Assigning null brings back the lazy state.
    /// </summary>
    [System.ComponentModel.Category( "AX_Gemarkung" )]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Gemarkung_Schluessel schluessel
    {
      get
      {
        if( sll == null )
        {
          sll = new AX_Gemarkung_Schluessel();
        }
        return sll;
      }
      set
      {
        sll = value;
      }
    }

    [System.ComponentModel.Category( "AX_Gemarkung" )]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Dienststelle_Schluessel istAmtsbezirkVon
    {
      get
      {
        if( zst == null )
        {
          zst = new AX_Dienststelle_Schluessel();
        }
        return zst;
      }
      set
      {
        zst = value;
      }
    }

    /// <summary>
    /// Both null and an object whose own IsUndef is true count as empty, so a key created only by
    /// reading a getter does not make the entry defined.
    /// </summary>
    public override bool IsUndef()
    {
      if( base.IsUndef() )
      {
        if( sll == null || sll.IsUndef() )
        {
          if( zst == null || zst.IsUndef() ) 
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// No Init is done here. On a reused object, a key missing from xeParent keeps its old object,
    /// and a key that is present refills the existing instance through its FromXml. Children with
    /// other names are skipped here.
    /// </summary>
    public override void FromXml( XElement xeParent )
    {
      base.FromXml( xeParent );
      foreach( XElement xeChild in xeParent.Elements() )
      {
        if( xeChild.Name.LocalName == "schluessel" )
        {
          if( sll == null )
          {
            sll = new AX_Gemarkung_Schluessel( xeChild );
          }
          else
          {
            sll.FromXml( xeChild );
          }
        }
        else if( xeChild.Name.LocalName == "istAmtsbezirkVon" )
        {
          if( zst == null )
          {
            zst = new AX_Dienststelle_Schluessel( xeChild );
          }
          else
          {
            zst.FromXml( xeChild );
          }
        }
      }
    }

    /// <summary>
    /// Runs after the base entry's elements, writing schluessel before istAmtsbezirkVon.
    /// </summary>
    public override void FillXml( XElement xeParent )
    {
      base.FillXml( xeParent );
      if( sll != null && sll.IsUndef() == false )
      {
        xeParent.Add( sll.ToXml( "schluessel" ) );
      }
      if( zst != null && zst.IsUndef() == false )
      {
        xeParent.Add( zst.ToXml( "istAmtsbezirkVon" ) );
      }
    }
  }

  /// <summary>
  /// Built the same way as AX_Gemarkung, but its Dienststelle key is exposed as gehoertZu and read
  /// and written under that element name.
  /// </summary>
  public class AX_GemarkungsteilFlur : AX_Katalogeintrag
  {
    private AX_GemarkungsteilFlur_Schluessel sll;
    private AX_Dienststelle_Schluessel zst;

    public AX_GemarkungsteilFlur()
    {
      Init();
    }

    public AX_GemarkungsteilFlur( XElement xeParent )
    {
      Init();
      FromXml( xeParent );
    }

    public override void Init()
    {
      base.Init();
      sll = null;
      zst = null;
    }

    [System.ComponentModel.Category( "AX_GemarkungsteilFlur" )]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_GemarkungsteilFlur_Schluessel schluessel
    {
      get
      {
        if( sll == null )
        {
          sll = new AX_GemarkungsteilFlur_Schluessel();
        }
        return sll;
      }
      set
      {
        sll = value;
      }
    }

    [System.ComponentModel.Category( "AX_GemarkungsteilFlur" )]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Dienststelle_Schluessel gehoertZu
    {
      get
      {
        if( zst == null )
        {
          zst = new AX_Dienststelle_Schluessel();
        }
        return zst;
      }
      set
      {
        zst = value;
      }
    }

    /// <summary>
    /// Returns true only when the base entry is undefined and each key is null or reports itself
    /// undefined.
    /// </summary>
    public override bool IsUndef()
    {
      if( base.IsUndef() )
      {
        if( sll == null || sll.IsUndef() )
        {
          if( zst == null || zst.IsUndef() ) 
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Follows the same rules as AX_Gemarkung.FromXml, except that the Dienststelle key comes from
    /// gehoertZu elements.
    /// </summary>
    public override void FromXml( XElement xeParent )
    {
      base.FromXml( xeParent );
      foreach( XElement xeChild in xeParent.Elements() )
      {
        if( xeChild.Name.LocalName == "schluessel" )
        {
          if( sll == null )
          {
            sll = new AX_GemarkungsteilFlur_Schluessel( xeChild );
          }
          else
          {
            sll.FromXml( xeChild );
          }
        }
        else if( xeChild.Name.LocalName == "gehoertZu" )
        {
          if( zst == null )
          {
            zst = new AX_Dienststelle_Schluessel( xeChild );
          }
          else
          {
            zst.FromXml( xeChild );
          }
        }
      }
    }

    /// <summary>
    /// Writes schluessel, then gehoertZu, each only when present and defined.
    /// </summary>
    public override void FillXml( XElement xeParent )
    {
      base.FillXml( xeParent );
      if( sll != null && sll.IsUndef() == false )
      {
        xeParent.Add( sll.ToXml( "schluessel" ) );
      }
      if( zst != null && zst.IsUndef() == false )
      {
        xeParent.Add( zst.ToXml( "gehoertZu" ) );
      }
    }
  }

  /// <summary>
  /// Uses an AX_Gemeindekennzeichen in place of a schluessel key, and otherwise mirrors
  /// AX_Gemarkung, including the istAmtsbezirkVon element.
  /// </summary>
  public class AX_Gemeinde : AX_Katalogeintrag
  {
    private AX_Gemeindekennzeichen gkz;
    private AX_Dienststelle_Schluessel zst;

    public AX_Gemeinde()
    {
      Init();
    }

    public AX_Gemeinde( XElement xeParent )
    {
      Init();
      FromXml( xeParent );
    }

    public override void Init()
    {
      base.Init();
      gkz = null;
      zst = null;
    }

    [System.ComponentModel.Category( "AX_Gemeinde" )]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Gemeindekennzeichen gemeindekennzeichen
    {
      get
      {
        if( gkz == null )
        {
          gkz = new AX_Gemeindekennzeichen();
        }
        return gkz;
      }
      set
      {
        gkz = value;
      }
    }

    [System.ComponentModel.Category( "AX_Gemeinde" )]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Dienststelle_Schluessel istAmtsbezirkVon
    {
      get
      {
        if( zst == null )
        {
          zst = new AX_Dienststelle_Schluessel();
        }
        return zst;
      }
      set
      {
        zst = value;
      }
    }

    /// <summary>
    /// A defined gemeindekennzeichen or Dienststelle key, or defined base data, makes this return
    /// false.
    /// </summary>
    public override bool IsUndef()
    {
      if( base.IsUndef() )
      {
        if( gkz == null || gkz.IsUndef() )
        {
          if( zst == null || zst.IsUndef() ) 
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Existing key objects are refilled in place, and missing ones are constructed from the
    /// matching child element.
    /// </summary>
    public override void FromXml( XElement xeParent )
    {
      base.FromXml( xeParent );
      foreach( XElement xeChild in xeParent.Elements() )
      {
        if( xeChild.Name.LocalName == "gemeindekennzeichen" )
        {
          if( gkz == null )
          {
            gkz = new AX_Gemeindekennzeichen( xeChild );
          }
          else
          {
            gkz.FromXml( xeChild );
          }
        }
        else if( xeChild.Name.LocalName == "istAmtsbezirkVon" )
        {
          if( zst == null )
          {
            zst = new AX_Dienststelle_Schluessel( xeChild );
          }
          else
          {
            zst.FromXml( xeChild );
          }
        }
      }
    }

    /// <summary>
    /// Writes gemeindekennzeichen before istAmtsbezirkVon, skipping either one while it is null or
    /// undefined.
    /// </summary>
    public override void FillXml( XElement xeParent )
    {
      base.FillXml( xeParent );
      if( gkz != null && gkz.IsUndef() == false )
      {
        xeParent.Add( gkz.ToXml( "gemeindekennzeichen" ) );
      }
      if( zst != null && zst.IsUndef() == false )
      {
        xeParent.Add( zst.ToXml( "istAmtsbezirkVon" ) );
      }
    }
  }
}
