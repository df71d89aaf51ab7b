namespace VallaRia
{
    //------------------------------------------------------
    public class GraphData
    {
        public GraphData()
        {
        }


    } // cl GraphData

} // ns VallaRia
