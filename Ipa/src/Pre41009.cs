/*
 * Fixed signature; the text is the name with sign 4141, or "Friedhof" with sign 4140 when the name
 * is missing or empty.
 */
namespace Ipa
{
    public class Pre41009 : Pre0
    {
        public override string GetSn()
        {
            return "2515;1405";
        }

        public override void SetPre()
        {
            string nam = PreBase.GetValue(m_xeAx, "name");
            if (nam == "")
                TPO("Friedhof", "4140", "Friedhof");
            else
                TPO("NAM", "4141", nam);
        }
    }
}
