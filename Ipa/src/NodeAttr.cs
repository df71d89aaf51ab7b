namespace Ipa
{
  /// <summary>
  /// used as Element.Tag for TreeView Objects and Attributes
  /// </summary>
  public class NodeAttr
  {
    public IpDataType Type;
    /// <summary>
    /// In the relation tree, depth 3 marks nodes whose header is an object id with data.
    /// </summary>
    public int Depth;
    public object Data;

    public NodeAttr(IpDataType type, int depth, object data)
    {
      Type = type;
      Depth = depth;
      Data = data;
    }

    public string DataToStr()
    {
      // Returns null when Data is not a string.
      return Data as string;
    }


  } // NodeAttr
}
