namespace Ipa
{
  /// <summary>
  /// Inhaltsverzeichnis jedes AX_Objektes
  /// </summary>
  public class AxIndex
  {
    public int AxNo;
    /// <summary>
    /// Position of the object in its data stream, taken as a long to allow files over 2 GB.
    /// </summary>
    public long Pos;

    public AxIndex(int axNo, long pos)
    {
      AxNo = axNo;
      Pos = pos;
    }
  }
}
