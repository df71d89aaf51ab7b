/*
 * Main window of the reader. It wires the catalog tree and object list, the property grid with its
 * relation tree, and the drawing canvas into the data classes built in the constructor, and it
 * routes their events. Picking a catalog node, running a search or selecting graphics on the
 * canvas all end in one of the LoadAxObjs overloads, which clear the property view and refill the
 * list. Window_Loaded restores placement, opens a project on an Open start and starts the IpaComm
 * server, and Window_Closed saves placement and stops it. A calling program can request one
 * geometry through ExecuteComm, and the next area selection answers it through SendGeometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Printing;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
  /// <summary>
  /// Interaktionslogik für IpaReaderMain.xaml
  /// </summary>
  public partial class IpaReaderMain : Window
  {
    /// <summary>
    /// False while SetupWindow clears the views on project close, so selection changes raised by
    /// collapsing the tree don't reload the list.
    /// </summary>
    private bool m_eventEnabled;

    public ProjectAdmin m_projAdmin;
    /// <summary>
    /// enthält Strukturinformation, die von der Projektliste abgeleitet wird
    /// </summary>
    public IpDataStruct m_DataStruct;
    /// <summary>
    /// enthält Objektliste
    /// </summary>
    public IpDataList m_DataList;
    /// <summary>
    /// enthält die Verwaltung des Zeichnungsbereichs
    /// </summary>
    public GraphView m_GrView;
    /// <summary>
    /// enthält XML-Daten des aktuellen Sachdatenobjekts
    /// </summary>
    public IpDataObj m_DataObj;
    /// <summary>
    /// verwaltet die Objekt-Beziehungen
    /// </summary>
    public IpObjLink m_ObjLink;

    // user control variables
    public TreeView tvAx;

    public ListView lvAx;
    public System.Windows.Forms.PropertyGrid prgAx;
    public TreeView tvRelation;

    /// <summary>
    /// Set when a calling program requests a geometry through IpaComm. The next area selection on
    /// the canvas sends it, and SendGeometry then resets this flag.
    /// </summary>
    private bool Connected;

    /// --------------------
    /// Initialization
    public IpaReaderMain()
    {
      // Must run first, because the linking steps and the data classes below take controls created
      // from the XAML.
      InitializeComponent();

      LinkCatalog();
      LinkProperty();
      GlobalData.PropGrid = prgAx;

      ProjectMenu.Init( menuMain );
      lvAx.SelectionMode = SelectionMode.Extended;

      m_projAdmin = new ProjectAdmin();
      m_DataStruct = new IpDataStruct( tvAx, null );

      // The graph view is created before LinkGraph, which hands it to the canvas control, and
      // before IpDataList, which receives it.
      m_GrView = new GraphView( ipGraph.gcaCanvas );
      LinkGraph();

      // Construction order follows the dependencies: the relation handler goes into IpDataObj, and
      // IpDataObj together with the graph view goes into IpDataList.
      m_ObjLink = new IpObjLink( tvRelation, null, null, null, null );
      m_DataObj = new IpDataObj( prgAx, m_ObjLink, ipProperty.tblPropTitle );
      m_DataList = new IpDataList( lvAx, m_GrView, m_DataObj );

      // The four info text blocks become the status slots, and LoadAxObjs writes object counts to
      // slot 0.
      IpaMessage.SetControls( null, null, null,
        new TextBlock[] { tblInfo0, tblInfo1, tblInfo2, tblInfo3 } );

      m_eventEnabled = true;

      Connected = false;
    }

    /// --------------------
    /// LinkCatalog()
    private void LinkCatalog()
    {
      tvAx = ipCatalog.tvObjStruct;
      lvAx = ipCatalog.lvObjs;

      tvAx.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>( tvAx_SelectedItemChanged );
      ipCatalog.popmiContent.Opened += new RoutedEventHandler( popmiContent_Opened );
      ipCatalog.popmiFind.Click += new RoutedEventHandler( popmiFind_Click );
    } // LinkCatalog()

    /// --------------------
    /// LinkProperty()
    private void LinkProperty()
    {
      prgAx = ipProperty.prgAx;
      tvRelation = ipProperty.tvRelation;

      ipProperty.imgRelLinkDown.MouseLeftButtonDown += new MouseButtonEventHandler( RelationDown_MouseLeftButtonDown );
      ipProperty.imgRelLinkUp.MouseLeftButtonDown += new MouseButtonEventHandler( RelationUp_MouseLeftButtonDown );
    } // LinkProperty()

    /// --------------------
    /// LinkGraph()
    private void LinkGraph()
    {
      ipGraph.View = m_GrView;
      // The canvas gets ShowAxGraph as its callback for showing selected graphics.
      ipGraph.m_showAxGraph = ShowAxGraph;

      ipGraph.imgLeft.MouseLeftButtonDown += new MouseButtonEventHandler( Left_MouseLeftButtonDown );
      ipGraph.imgRight.MouseLeftButtonDown += new MouseButtonEventHandler( Right_MouseLeftButtonDown );
      ipGraph.imgSelect.MouseLeftButtonDown += new MouseButtonEventHandler( Select_MouseLeftButtonDown );
      ipGraph.imgFind.MouseLeftButtonDown += new MouseButtonEventHandler( Find_MouseLeftButtonDown );
      ipGraph.imgText.MouseLeftButtonDown += new MouseButtonEventHandler( Text_MouseLeftButtonDown );
      ipGraph.imgPrint.MouseLeftButtonDown += new MouseButtonEventHandler( Print_MouseLeftButtonDown );

    } // LinkGraph()

    /// --------------------
    /// Window_Loaded()
    private void Window_Loaded( object sender, RoutedEventArgs e )
    {
      bool bProj = false;

      /// --------------------
      /// load window pos from user file
      /// 
      UserData.Open();

      int iState;
      double dLeft;
      double dTop;
      double dWidth;
      double dHeight;
      // Each stored value is applied only when present. A state of 0, which is WindowState.Normal,
      // and any NaN coordinate leave the window's defaults in place.
      if( UserData.LoadWindow( out iState, out dLeft, out dTop, out dWidth, out dHeight ) )
      {
        if( iState > 0 )
          this.WindowState = (WindowState)iState;
        if( !double.IsNaN( dLeft ) )
          this.Left = dLeft;
        if( !double.IsNaN( dTop ) )
          this.Top = dTop;
        if( !double.IsNaN( dWidth ) )
          this.Width = dWidth;
        if( !double.IsNaN( dHeight ) )
          this.Height = dHeight;
      }

      UserData.Close();

      /// --------------------
      /// open project if startParam == "Open"
      /// 
      if( GlobalData.StartCode == AppStartCode.Open )
        bProj = Project.Open( GlobalData.ProjDir, GlobalData.ProjName );

      /// --------------------
      /// setup window
      /// 
      GlobalData.SetupWindow( this.GetType() );
      /// --------------------

      if( GlobalData.StartCode == AppStartCode.Open )
      {
        // On an Open start, the project menu is put in Show state and the main menu is hidden.
        ProjectMenu.SetState( ProjectState.Show );

        menuMain.Visibility = Visibility.Collapsed;
      }
      else
      {
        if( bProj )
          ProjectMenu.SetState( ProjectState.Open );
        else
          ProjectMenu.SetState( ProjectState.None );
      }

      // The text protocol for a calling program runs while the window is open.
      IpaComm.CommAction = ExecuteComm;
      // The handler is assigned before StartServer, so requests arriving as soon as the server
      // runs already have it.
      IpaComm.StartServer();
    } // Window_Loaded()

    /// --------------------
    /// Window_Closed()
    private void Window_Closed( object sender, EventArgs e )
    {
      /// --------------------
      /// save window pos to user file
      /// 
      UserData.Open();
      // Placement is saved every time the window closes, including the window state as an int,
      // which Window_Loaded reads back.
      UserData.SaveWindow( (int)this.WindowState, this.Left, this.Top, this.Width, this.Height );
      UserData.Close();

      // Stops the server started in Window_Loaded.
      IpaComm.StopServer();

    } // Window_Closed()

    /// --------------------
    /// SetupWindow()
    /// 
    public void SetupWindow( Type source )
    {
      // Called with the type of the class that changed something. The title is updated only when
      // that type is this window or Project, while the catalog controls are enabled on every call
      // with an active project.
      if( Project.Active )
      {
        /// OpenProject()
        /// 
        bool bReady = true;
        if( bReady )
        {
          if( source == typeof( IpaReaderMain ) || source == typeof( Project ) )
            this.Title = "BRAVADOR-A-Reader / Projekt: " + GlobalData.ProjName;
        }

        tvAx.IsEnabled = bReady;
        lvAx.IsEnabled = bReady;

        // The drawing is rebuilt only when AX object data has been loaded.
        if( AxObjData.HasData )
          ShowGraph();
      }
      else
      {
        /// CloseProject()

        m_eventEnabled = false;

        // Closing a project empties the list, canvas and property view, then collapses and
        // disables the catalog tree.
        m_DataList.Clear();
        m_GrView.Clear();
        m_DataObj.Clear();

        this.Title = "BRAVADOR-A-Reader";
        tvAx.FullCollapse();
        tvAx.IsEnabled = false;

        m_eventEnabled = true;
      }
    } // SetupWindow()

    /// --------------------
    /// miTerminate_Click()
    private void miTerminate_Click( object sender, RoutedEventArgs e )
    {
      Application.Current.Shutdown();
    } // miTerminate_Click()

    ///=======================
    /// EVENTS
    ///

    /// --------------------
    /// tvAx_SelectedItemChanged()
    private void tvAx_SelectedItemChanged( object sender, RoutedPropertyChangedEventArgs<object> e )
    {
      if( m_eventEnabled )
      {
        // Selecting a catalog node marks the data type as AX objects before the list is refilled
        // with that node's objects.
        TreeViewItem tviSel = tvAx.SelectedItem as TreeViewItem;

        if( tviSel != null )
        {
          IpDataStruct.DataType = IpDataType.AxObj;

          LoadAxObjs( tviSel );
        }
      }
    } // tvAx_SelectedItemChanged()

    /// --------------------
    /// LoadAxObjs()
    /// 
    private void LoadAxObjs( TreeViewItem tviSel )
    {
      // Each overload clears the property view first, so it never shows an object from the
      // previous list. It then sets the same four-column layout, fills the list and reports the
      // count returned by the fill.
      m_DataObj.Clear();

      m_DataList.SetColumns( "Name", "AxName", "Oid", "Oid" );
      int recCount = m_DataList.FillAxObjs( tviSel );

      IpaMessage.SetStatus( 0, "AX_Objekte: " + recCount.ToString() );
    } // LoadAxObjs()

    /// --------------------
    /// LoadAxObjs()
    /// 
    private void LoadAxObjs( List<IGraph> graphs, IGraph selGraph )
    {
      m_DataObj.Clear();

      m_DataList.SetColumns( "Name", "AxName", "Oid", "Oid" );
      // This overload lists the graphics picked on the canvas and passes selGraph along as the one
      // that was hit.
      int recCount = m_DataList.FillAxObjs( graphs, selGraph );

      IpaMessage.SetStatus( 0, "AX_Objekte: " + recCount.ToString() );
    } // LoadAxObjs()

    /// --------------------
    /// LoadAxObjs()
    public void LoadAxObjs( string objName, string attrName, string selText, SelOptions selOpts )
    {
      m_DataObj.Clear();

      m_DataList.SetColumns( "Name", "AxName", "Oid", "Oid" );
      // Public, unlike the other two overloads. The filter arguments are passed to IpDataList
      // unchanged.
      int recCount = m_DataList.FillAxObjs( objName, attrName, selText, selOpts );

      IpaMessage.SetStatus( 0, "AX_Objekte: " + recCount.ToString() );
    } // LoadAxObjs()

    /// --------------------
    /// tvAx_MouseDoubleClick()
    /// 
    private void tvAx_MouseDoubleClick( object sender, MouseButtonEventArgs e )
    {
      m_DataList.ShowAxObjGraphs();
    } // tvAx_MouseDoubleClick()

    /// --------------------
    /// CloseCatalog_MouseLeftButtonDown()
    /// 
    private void CloseCatalog_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      // Columns 0 and 1 hold the catalog and its splitter, and a zero width hides both.
      for( int i = 0; i < 2; i++ )
        gridMid.ColumnDefinitions[i].Width = new GridLength( 0 );

    } // CloseCatalog_MouseLeftButtonDown()

    /// --------------------
    /// OpenCatalog_MouseLeftButtonDown()
    /// 
    private void OpenCatalog_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      gridMid.ColumnDefinitions[0].Width = new GridLength( 300 );
      gridMid.ColumnDefinitions[1].Width = new GridLength( 4 );
    } // OpenCatalog_MouseLeftButtonDown()

    /// --------------------
    /// CloseProperty_MouseLeftButtonDown()
    /// 
    private void CloseProperty_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      // Zeroes columns 0 to 3, so both side panels and both splitters disappear.
      for( int i = 0; i < 4; i++ )
        gridMid.ColumnDefinitions[i].Width = new GridLength( 0 );
    } // CloseProperty_MouseLeftButtonDown()

    /// --------------------
    /// OpenProperty_MouseLeftButtonDown()
    /// 
    private void OpenProperty_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      gridMid.ColumnDefinitions[2].Width = new GridLength( 300 );
      gridMid.ColumnDefinitions[3].Width = new GridLength( 4 );
    } // OpenProperty_MouseLeftButtonDown()


    /// --------------------
    /// Left_MouseLeftButtonDown()
    /// 
    private void Left_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      // Each click hides one panel, catalog first. With both open, the first click hides columns 0
      // and 1 and the second hides columns 2 and 3. With both hidden, nothing changes.
      if( gridMid.ColumnDefinitions[0].Width.Value > 0 )
      {
        gridMid.ColumnDefinitions[0].Width = new GridLength( 0 );
        gridMid.ColumnDefinitions[1].Width = new GridLength( 0 );
      }
      else
        if( gridMid.ColumnDefinitions[2].Width.Value > 0 )
        {
          gridMid.ColumnDefinitions[2].Width = new GridLength( 0 );
          gridMid.ColumnDefinitions[3].Width = new GridLength( 0 );
        }

    } // Left_MouseLeftButtonDown()

    /// --------------------
    /// Right_MouseLeftButtonDown()
    /// 
    private void Right_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      // Works in the reverse order to Left: the property panel in columns 2 and 3 reopens first,
      // then the catalog, each at width 300 with a splitter 3 wide.
      if( gridMid.ColumnDefinitions[2].Width.Value == 0 )
      {
        gridMid.ColumnDefinitions[2].Width = new GridLength( 300 );
        gridMid.ColumnDefinitions[3].Width = new GridLength( 3 );
      }
      else
        if( gridMid.ColumnDefinitions[0].Width.Value == 0 )
        {
          gridMid.ColumnDefinitions[0].Width = new GridLength( 300 );
          gridMid.ColumnDefinitions[1].Width = new GridLength( 3 );
        }

    } // Right_MouseLeftButtonDown()

    /// --------------------
    /// RelationDown_MouseLeftButtonDown()
    /// 
    private void RelationDown_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      TreeViewItem tviSel = tvRelation.SelectedItem as TreeViewItem;
      if( tviSel != null )
      {
        // Only depth-3 nodes, marked as object data, are followed. Their header is the key looked
        // up in AxObjData, and an empty string means nothing was found.
        if( ( tviSel.Tag as NodeAttr ).Depth == 3 ) // ObjektSachdaten
        {
          string xml = AxObjData.FindDat( tviSel.Header.ToString() );
          if( xml != "" )
          {
            XElement xeDat = XElement.Parse( xml );
            m_DataObj.OpenAxObj( xeDat, false );
          }
        }
      }
    } // RelationDown_MouseLeftButtonDown()

    /// --------------------
    /// RelationUp_MouseLeftButtonDown()
    /// 
    private void RelationUp_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      m_DataObj.Recover();
    } // RelationUp_MouseLeftButtonDown()

    /// --------------------
    /// Select_MouseLeftButtonDown()
    /// 
    private void Select_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      FormMan.StartForm( IpaForm.Select, new object[] { m_GrView } );
    } // Select_MouseLeftButtonDown()

    /// --------------------
    /// Find_MouseLeftButtonDown()
    /// 
    private void Find_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      FormMan.StartForm( IpaForm.FindObj, new object[] { } );
    } // Find_MouseLeftButtonDown()

    /// --------------------
    /// Text_MouseLeftButtonDown()
    /// 
    private void Text_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      // The text form opens only while the property view holds an object.
      if( m_DataObj.m_xeObj != null )
        FormMan.StartForm( IpaForm.Text, new object[] { m_DataObj.m_xeObj } );
    } // Text_MouseLeftButtonDown()

    /// --------------------
    /// Print_MouseLeftButtonDown()
    /// 
    private void Print_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      // Printing needs both the graph view and the canvas print rectangle.
      FormMan.StartForm( IpaForm.PrintConfig, new object[] { m_GrView, ipGraph.rectPrint } );
    } // Print_MouseLeftButtonDown()

    /// --------------------
    /// ShowAxGraph()
    /// 
    private void ShowAxGraph( object selGraph, object structParent, List<IGraph> selGraphs )
    {
      /// --------------------
      /// line selected ?
      /// 
      bool lineSel = false;
      string xml = "";

      m_DataObj.Clear();

      // A point hit looks up data by the point's Id and sets lineSel. Any other graphic is taken
      // as an AxGraph and looked up by m_axId.
      if( selGraph is AxPoint )
      {
        xml = AxObjData.FindDat( ( selGraph as AxPoint ).Id );
        lineSel = true;
      }
      else
      {
        xml = AxObjData.FindDat( ( selGraph as AxGraph ).m_axId );
      }

      // An empty result from FindDat means the id has no data, so nothing happens beyond clearing
      // the property view.
      if( xml != "" )
      {
        XElement xeAx = XElement.Parse( xml );
        if( lineSel )
        {
          /// --------------------
          /// Line was found
          /// 
          m_DataList.Clear();
          // A point's data opens directly, with the list emptied.
          m_DataObj.OpenAxObj( xeAx, true );
        }
        else
        {
          /// --------------------
          /// Outline was selected:

          /// Parcel ?
          /// 
          if( AxTypeData.DecodeAxName( xeAx.Name.LocalName ) == "AX_Flurstueck" && structParent != null )
          {
            // Points are shown only for an object whose decoded name is AX_Flurstueck and only
            // when a tree parent was passed. Any other area removes points shown earlier.
            AxObjData.ShowPoints( xeAx, m_GrView, structParent );
          }
          else
          {
            // remove selection
            AxObjData.RemovePoints( m_GrView );
          }
          // The list is then refilled with all picked graphics, marking the one that was hit.
          LoadAxObjs( selGraphs, selGraph as IGraph );

          // A pending geometry request is answered with this object and then cleared inside
          // SendGeometry.
          if( Connected )
            SendGeometry( xeAx );
        }
      }
    } // ShowAxGraph()

    /// --------------------
    /// ShowGraph()
    /// 
    private void ShowGraph()
    {
      // Drawing is set up for AX objects and run, and the canvas scale is adjusted after drawing.
      m_GrView.InitDraw( GraphContent.AxObj );
      m_GrView.StartDraw();
      ipGraph.AdjustScale();
    } // ShowGraph()

    // BRAVADOR - IpaCommunication ---------------------------------

    /// --------------------
    /// ExecuteComm()
    /// 
    private void ExecuteComm( string action, string attrName, string attrValue )
    {
      // Init disarms a pending geometry request, and Read with attribute Geometry arms it. Every
      // other action is ignored, and attrValue is never used.
      if( action == "Init" )
      {
        Connected = false;
        return;
      }

      if( action == "Read" && attrName == "Geometry" )
      {
        Connected = true;
        return;
      }
    } // ExecuteComm()

    /// --------------------
    /// SendGeometry()
    /// 
    private void SendGeometry( XElement xeAx )
    {
      ExportData xData = new ExportData( "" );
      int axNo;

      XElement xePos = Alkis.ChildElement( xeAx, "position" );
      // The object number comes from the element's name, and the geometry comes from its position
      // child.
      axNo = AxTypeData.DecodeAxNo( xeAx.Name.LocalName );

      xData.OpenStream();
      xData.BeginWrite( axNo );
      xData.WritePosition( xePos );
      xData.EndWrite();

      byte[] bField = xData.GetBytes();

      // The reply message goes out before the bytes it announces. Afterwards ShowClient is called
      // and the request is cleared, so one request yields one reply.
      IpaComm.SendMsg( "Return", "Geometry", "1" );
      IpaComm.SendData( bField );
      IpaComm.ShowClient();
      Connected = false;

    } // SendGeometry()

    /// --------------------
    /// miFilePrint_Click()
    /// 
    private void miFilePrint_Click( object sender, RoutedEventArgs e )
    {
      // Opens the same print form as the toolbar print button.
      FormMan.StartForm( IpaForm.PrintConfig, new object[] { m_GrView, ipGraph.rectPrint } );
    } // miFilePrint_Click()

    /// --------------------
    /// miEditFind_Click()
    /// 
    private void miEditFind_Click( object sender, RoutedEventArgs e )
    {
      FormMan.StartForm( IpaForm.FindObj, new object[] { } );
    } // miEditFind_Click()

    /// --------------------
    /// Toolbar: Datei › Öffnen…, the newest entry of Datei › Zuletzt geöffnet, Datei › Importieren…
    /// 
    private void btnFileOpen_Click( object sender, RoutedEventArgs e )
    {
      // Toolbar buttons reuse the project menu by raising a Click event on its items instead of
      // calling handlers directly.
      ProjectMenu.miOpen.RaiseEvent( new RoutedEventArgs( MenuItem.ClickEvent ) );
    } // btnFileOpen_Click()

    private void btnFileLast_Click( object sender, RoutedEventArgs e )
    {
      // Takes the first entry of the recent list, and with no entries the button does nothing.
      MenuItem mi = ProjectMenu.miLast.Items.OfType<MenuItem>().FirstOrDefault();
      if( mi != null )
        mi.RaiseEvent( new RoutedEventArgs( MenuItem.ClickEvent ) );
    } // btnFileLast_Click()

    private void btnFileImport_Click( object sender, RoutedEventArgs e )
    {
      ProjectMenu.miImport.RaiseEvent( new RoutedEventArgs( MenuItem.ClickEvent ) );
    } // btnFileImport_Click()

    /// --------------------
    /// popmiContent_Opened()
    /// 
    private void popmiContent_Opened( object sender, RoutedEventArgs e )
    {
      TreeViewItem tviSel = tvAx.SelectedItem as TreeViewItem;
      bool bVal = false;

      if( tviSel != null )
      {
        // Find is enabled only for Munic and Obj nodes. With no selection or any other tag, it
        // stays disabled.
        int iTag = (int)tviSel.Tag;

        // Gemarkung
        if (iTag == (int)NodeType.Munic)
          bVal = true;

        // ObjektArt
        if (iTag == (int)NodeType.Obj)
          bVal = true;

      }
      ipCatalog.popmiFind.IsEnabled = bVal;

    } // popmiContent_Opened()

    /// --------------------
    /// popmiFind_Click()
    /// 
    private void popmiFind_Click( object sender, RoutedEventArgs e )
    {
      string section = "";
      string attrValue = "";
      TreeViewItem tvi = tvAx.SelectedItem as TreeViewItem;

      if( tvi != null )
      {
        // For a Munic node, the header is the search value and section stays empty.
        int iTag = (int)tvi.Tag;

        // --- Gemarkung
        if( iTag == (int)NodeType.Munic )
        {
          attrValue = tvi.Header.ToString();
        }

        // --- ObjektArt
        else if (iTag == (int)NodeType.Obj)
        {
          // es kommt nur der Objektname selbst in Frage zu selektieren
          // die Selektion soll aber für die ganze Gruppe funktionieren
          section = tvi.Header.ToString();
          // Two container steps up from an Obj node reach its grandparent tree item. That item's
          // header becomes the search value, while the Obj header is the section.
          tvi = ItemsControl.ItemsControlFromItemContainer( ItemsControl.ItemsControlFromItemContainer( tvi ) ) as TreeViewItem;
          attrValue = tvi.Header.ToString();
        }
      }
      // Without a search value, for example when nothing is selected, no form is opened.
      if( attrValue != "" )
        FormMan.StartForm( IpaForm.FindObj, new object[] { attrValue, section } );

    } // popmiFind_Click()

  }
}
