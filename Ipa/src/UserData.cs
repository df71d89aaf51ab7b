/*
 * Stores user settings such as window placement and print options as attributes in an XML file.
 * Each AttrData type binds one attribute name to a typed value and converts it in Load and Save.
 * UserData keeps the whole document in memory from its static constructor on. LoadData and
 * SaveData address an element through a ';'-separated path below the root, e.g. "Print;Margin" for
 * Root/Print/Margin. Changes reach disk only through SaveToFile or Close.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;


namespace Ipa
{
  //--------------------------------------------
  //  AttrData
  //--------------------------------------------

  public abstract class AttrData
  {
    /// <summary>
    /// Name of the attribute this value is read from and written to; Load accepts only an attribute
    /// with exactly this local name.
    /// </summary>
    public string Name;

    public abstract bool Load(XAttribute xa);
    public abstract void Save(XAttribute xa);

    public AttrData(string name) { Name = name; }
  }

  public class AttrInt : AttrData
  {
    public int Value;
    public AttrInt(string name) : base(name) { Value = 0; }

    public override bool Load(XAttribute xa)
    {
      bool ok = false;
      if(xa.Name.LocalName == Name)
      {
        // int.TryParse sets Value to 0 when the text is not a whole number, and the method then
        // returns false.
        ok = int.TryParse(xa.Value, out Value);
      }
      return ok;
    }

    public override void Save(XAttribute xa)
    {
      xa.Value = Value.ToString();
    }
  }

  public class AttrDouble : AttrData
  {
    public double Value;
    /// <summary>
    /// NaN marks an unset value.
    /// </summary>
    public AttrDouble(string name) : base(name) { Value = double.NaN; }

    public override bool Load(XAttribute xa)
    {
      bool ok = false;
      if(xa.Name.LocalName == Name)
      {
        // Text that does not parse, including the empty string written for NaN, leaves Value at 0
        // rather than NaN.
        ok = double.TryParse(xa.Value, out Value);
      }
      return ok;
    }

    public override void Save(XAttribute xa)
    {
      // NaN is saved as an empty attribute. Other values keep one decimal, e.g. 123.456 is written
      // as "123.5"; formatting and parsing both use the current culture.
      if(double.IsNaN(Value))
        xa.Value = "";
      else
        xa.Value = string.Format("{0:0.0}", Value);
    }
  }

  public class AttrStr : AttrData
  {
    public string Value;
    public AttrStr(string name) : base(name) { Value = ""; }

    public override bool Load(XAttribute xa)
    {
      bool ok = false;
      if(xa.Name.LocalName == Name)
      {
        // Any text, empty included, counts as a successful load.
        Value = xa.Value;
        ok = true;
      }
      return ok;
    }

    public override void Save(XAttribute xa)
    {
      xa.Value = Value;
    }
  }


  //--------------------------------------------
  //  UserData
  //--------------------------------------------
  public static class UserData
  {
    private static string m_parFile;

    static XDocument m_xdPar;

    static UserData()
    {
      // The file path is read once, and the document is loaded, or created with an empty
      // User_Parameter root, before the first use.
      m_parFile = GlobalData.UserParFile;
      Open();
    }

    public static void Open()
    {
      if(File.Exists(m_parFile))
      {
        m_xdPar = XDocument.Load(m_parFile);
      }
      else
      {
        m_xdPar = new XDocument( new XElement( "User_Parameter" ) );
      }
    }

    public static void Close() 
    {
      SaveToFile();
      // After Close the document is gone, so Open must run again before any further load or save.
      m_xdPar = null;
    }

    public static void SaveToFile()
    {
      m_xdPar.Save(m_parFile);
    }

    public static bool LoadData(string parents, params AttrData[] children)
    {
      bool ok = false;
      XElement xeParent = m_xdPar.Root;
      XAttribute xa;

      // Walks the path one element name at a time. A missing step ends the walk, and the method
      // returns false with every value left as it was.
      foreach(string par in parents.Split(';'))
      {
        xeParent = xeParent.Element(par);
        if(xeParent == null)
          break;
      }

      if(xeParent != null)
      {
        // A found element counts as success even when none of the requested attributes exist, and
        // the result of each Load is not checked.
        ok = true;
        foreach(AttrData ad in children)
        {
          if((xa = xeParent.Attribute(ad.Name)) != null)
            ad.Load(xa);
        }
      }
      return ok;
    }

    public static void SaveData(string parents, params AttrData[] children)
    {
      XElement xeParent = m_xdPar.Root;
      XElement xeChild;
      XAttribute xa;

      // Unlike LoadData, missing elements along the path are created, so a save always succeeds in
      // memory.
      foreach(string par in parents.Split(';'))
      {
        xeChild = xeParent.Element(par);
        if(xeChild == null)
        {
          xeChild = new XElement(par);
          xeParent.Add(xeChild);
        }
        xeParent = xeChild;
      }
      foreach(AttrData ad in children)
      {
        xa = xeParent.Attribute(ad.Name);
        if(xa == null)
        {
          // A new attribute starts empty and is then filled by the value's own Save.
          xa = new XAttribute(ad.Name, "");
          xeParent.Add(xa);
        }
        ad.Save(xa);
      }
    }

    //-------------------------------------------
    public static bool LoadWindow(out int winState, out double left, out double top, out double width, out double height)
    {
      bool ok = false;
      AttrInt adwinState = new AttrInt("State");
      AttrDouble adleft = new AttrDouble("left");
      AttrDouble adtop = new AttrDouble("top");
      AttrDouble adwidth = new AttrDouble("width");
      AttrDouble adheight = new AttrDouble("height");

      // These defaults survive only when the Window element is missing. If the element exists
      // without a State attribute, winState becomes 0, the AttrInt starting value.
      winState = -1;
      left = top = width = height = double.NaN;
      if(LoadData("Window", adwinState, adleft, adtop, adwidth, adheight))
      {
        winState = adwinState.Value;
        left = adleft.Value;
        top = adtop.Value;
        width = adwidth.Value;
        height = adheight.Value;
        ok = true;
      }
      return ok;
    }

    public static bool LoadPrint(out string printer, out int scale)
    {
      bool ok = false;
      AttrStr adprinter = new AttrStr("printer");
      AttrInt adscale = new AttrInt("scale");
      printer = "";
      scale = 0;

      if(LoadData("Print", adprinter, adscale))
      {
        printer = adprinter.Value;
        scale = adscale.Value;
        ok = true;
      }
      return ok;
    }

    public static bool LoadPrintMargin(out double left, out double right, out double top, out double bottom)
    {
      bool ok = false;
      AttrDouble adleft = new AttrDouble("left");
      AttrDouble adright = new AttrDouble("right");
      AttrDouble adtop = new AttrDouble("top");
      AttrDouble adbottom = new AttrDouble("bottom");
      // Margins default to 0 when the Print/Margin path is missing, unlike the NaN defaults used
      // for the window.
      left = right = top = bottom = 0.0;

      if(LoadData("Print;Margin", adleft, adright, adtop, adbottom))
      {
        left = adleft.Value;
        right = adright.Value;
        top = adtop.Value;
        bottom = adbottom.Value;
        ok = true;
      }
      return ok;
    }

    public static void SaveWindow(int winState, double left, double top, double width, double height)
    {
      AttrInt adwinState = new AttrInt("State");
      AttrDouble adleft = new AttrDouble("left");
      AttrDouble adtop = new AttrDouble("top");
      AttrDouble adwidth = new AttrDouble("width");
      AttrDouble adheight = new AttrDouble("height");

      adwinState.Value = winState;
      adleft.Value = left;
      adtop.Value = top;
      adwidth.Value = width;
      adheight.Value = height;
      SaveData("Window", adwinState, adleft, adtop, adwidth, adheight);
    }

    public static void SavePrint(string printer, int scale)
    {
      AttrStr adprinter = new AttrStr("printer");
      AttrInt adscale = new AttrInt("scale");
      
      adprinter.Value = printer;
      adscale.Value = scale;
      SaveData("Print", adprinter, adscale);
    }

    public static void SavePrintMargin(double left, double right, double top, double bottom)
    {
      AttrDouble adleft = new AttrDouble("left");
      AttrDouble adright = new AttrDouble("right");
      AttrDouble adtop = new AttrDouble("top");
      AttrDouble adbottom = new AttrDouble("bottom");
      
      adleft.Value = left;
      adright.Value = right;
      adtop.Value = top;
      adbottom.Value = bottom;
      SaveData("Print;Margin", adleft, adright, adtop, adbottom);
    }
  }
}
