namespace VallaRia
{
    /// <summary>
    /// The three parts of a point identifier, as the point dialog edits them.
    /// </summary>
    public class PkzPoint
    {
        public string Pkz0 = "";
        public string Pkz1 = "";
        public string Pkz2 = "";
    }
}
