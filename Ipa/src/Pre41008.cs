/*
 * Presentation rule with a fixed area signature; SetPre picks a point symbol from the function
 * code and a text that is the object's name or, without one, a label for the function.
 */
using System.Xml.Linq;

namespace Ipa
{
    public class Pre41008 : Pre0
    {
        public override string GetSn()
        {
            return "2515;1405";
        }

        /// <summary>
        /// Looks up the text of a value code for attribute "funktion" (attribute number 1) via
        /// GetSelVal; an empty code gives an empty text.
        /// </summary>
        private string FKT(string code) { return GetSelVal("funktion", 1, code); }

        public override void SetPre()
        {
            string attrName;
            string funktion = "";
            string nam = "";
            // Requires a non-null element from Init; for repeated children the last value wins.
            foreach (XElement xe in m_xeAx.Elements())
            {
                attrName = xe.Name.LocalName;
                if (attrName == "funktion") funktion = xe.Value;
                else if (attrName == "name") nam = xe.Value;
            }

            // The unnamed labels below use the two-argument TPO, so they are also recorded under
            // "FKT".
            Attr = "FKT";
            if (funktion == "4210" || funktion == "4211")//Platz
                PPO("3410");
            else if (funktion == "4220")//Fussgangerbereich
                PPO("3411");
            else if (funktion == "4330" || funktion == "4331")//Hafen
                PPO("3412");
            else if (funktion == "4400" || funktion == "4410")//Tanken
                PPO("3413");
            else if (funktion == "4420")//Rastplatz
                PPO("3415");
            else if (funktion == "4430" || funktion == "4431")//Camping
                PPO("3417");
            else if (funktion == "4440")//Abfertigung(verkehr)
                PPO("3419");
            else if (funktion == "4460")//Verkehrsspielplatz
                PPO("3421");
            else if (funktion == "4470")//Landeplatz
                PPO("3423");

            // A name replaces the function label; without a name, functions outside the listed
            // codes get no text. Some labels are fixed strings, others come from FKT.
            if (nam == "")
            {
                if (funktion == "4100" || funktion == "4101")//Sportanlage
                    TPO("4140", "Sportanlage");
                else if (funktion == "4110" || funktion == "4200" || funktion == "4240" || funktion == "4250" ||
                        funktion == "4260" || funktion == "4270" || funktion == "4280" || funktion == "4290")
                    TPO("4140", FKT(funktion));
                else if (funktion == "4300" || funktion == "4301")//Erholungsfläche
                    TPO("4140", "Erholungsfläche");
                else if (funktion == "4310")
                    TPO("4140", FKT(funktion));
                else if (funktion == "4320" || funktion == "4321")//Bad
                    TPO("4140", "Bad");
                else if (funktion == "4450")
                    TPO("4140", FKT(funktion));
            }
            else
                TPO("NAM", "4141", nam);
        }
    }
}
