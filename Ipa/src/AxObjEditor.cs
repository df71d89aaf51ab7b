/*
 * Keeps the editing state of the one current AX object in static fields shared across the program.
 * Open, New, Edit, Save and Cancel all go through SetState. SetState asks GlobalData to set up the
 * windows only when the state enters or leaves New or Edit. InitState remembers that the object
 * was begun with New until Save, Cancel or Clear resets it.
 */
using System.Windows.Controls;

using CydaTo;

namespace Ipa
{
  /// <summary>
  /// aX_Objekte bearbeiten (Anzeigen, Editieren, Anlegen)
  /// </summary>
  public static class AxObjEditor
  {
    private static AxItem m_axItem;

    /// <summary>
    /// BRAVADOR-Bearbeitung: -, Anzeigen, Ändern, Anlegen
    /// </summary>
    private static IpEditState m_state;
    private static Button m_btnSave, m_btnCancel;
    /// <summary>
    /// Set only by New. It lets a caller tell a freshly created object from one that was opened and
    /// then edited, even after State has moved from New to Edit.
    /// </summary>
    private static IpEditState m_initState;

    /// --------------------
    /// AxObjEditor()
    /// 
    static AxObjEditor()
    {
      m_axItem = null;
      m_state = IpEditState.None;
      m_initState = IpEditState.None;
    } // AxObjEditor()

    /// --------------------
    /// SetControls()
    /// 
    /// <param name="btnSave"></param>
    /// <param name="btnCancel"></param>
    /// 
    public static void SetControls( Button btnSave, Button btnCancel )
    {
      m_btnSave = btnSave;
      m_btnCancel = btnCancel;

      // Going through SetState rather than assigning the field means that leaving New or Edit also
      // refreshes the windows.
      SetState( IpEditState.None );
    } // SetControls()

    /// --------------------
    /// Clear()
    /// 
    public static void Clear()
    {
      m_axItem = null;

      SetState( IpEditState.None );
      m_initState = IpEditState.None;
    } // Clear()

    /// --------------------
    /// SelectedItem
    /// 
    /// value containing the current name and oid for class AxObject;
    /// 
    public static AxItem SelectedItem
    {
      get { return m_axItem; }
      set { m_axItem = value; }
    } // SelectedItem

    /// --------------------
    /// CurrentGraph
    /// 
    static public IGraph CurrentGraph
    {
      get { return null; }
    } // CurrentGraph

    /// --------------------
    /// State
    /// 
    public static IpEditState State
    {
      get { return m_state; }
      set { m_state = value; }
    }

    /// --------------------
    /// InitState
    /// 
    public static IpEditState InitState
    {
      get { return m_initState; }
    }

    /// --------------------
    /// Open()
    /// 
    /// <param name="item"></param>
    /// 
    public static void Open( AxItem item )
    {
      m_axItem = item;

      SetState( IpEditState.Browse );
    } // Open()

    /// --------------------
    /// New()
    /// 
    /// <param name="item"></param>
    /// 
    public static void New( AxItem item )
    {
      m_axItem = item;

      m_initState = IpEditState.New;
      SetState( IpEditState.New );

    } // New()

    /// --------------------
    /// Edit()
    /// 
    public static void Edit()
    {
      if( m_state != IpEditState.Edit )
        SetState( IpEditState.Edit );
    } // Edit()

    /// --------------------
    /// Save()
    /// 
    public static void Save()
    {
      // Save and Cancel leave the editor in the same way here: InitState is cleared first, then
      // SetState ends any New or Edit.
      m_initState = IpEditState.None;
      SetState( IpEditState.None );
    } // Save()

    /// --------------------
    /// Cancel()
    /// 
    public static void Cancel()
    {
      m_initState = IpEditState.None;

      SetState( IpEditState.None );
    } // Cancel()

    /// --------------------
    /// SetState()
    /// 
    /// <param name="state"></param>
    /// 
    public static void SetState( IpEditState state )
    {
      IpEditState stateOld = m_state;
      m_state = state;
      // Example: Browse to Edit refreshes through the default branch, and Edit to New refreshes
      // because the old state was Edit. Browse to None refreshes nothing, and neither does a
      // repeated call with the same state.
      if( stateOld != m_state )
      {
        switch( stateOld )
        {
          case IpEditState.New:
          case IpEditState.Edit:
            GlobalData.SetupWindow( typeof( AxObjEditor ) );
            break;
          default:
            if( m_state == IpEditState.New || m_state == IpEditState.Edit )
              GlobalData.SetupWindow( typeof( AxObjEditor ) );
            break;
        }
      }
    } // SetState()
    
    /// --------------------
    /// IsModified
    /// 
    /// <returns></returns>
    /// 
    public static bool IsModified
    {
      // True exactly while an object is being created or changed, which are the two states whose
      // entry and exit trigger window setup.
      get { return m_state == IpEditState.Edit || m_state == IpEditState.New; }
    } // IsModified
  } // AxObjEditor
}
