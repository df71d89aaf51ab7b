/*
 * Maps an AX_ object name to a newline-separated list of the AX_ type names linked to it. ZusoZiel
 * compares axName with five fixed names and returns the list from the matching Zuso_ method. Any
 * other name gives the empty string. Callers have to split the result on '\n', and a one-entry
 * list has no separator.
 */
namespace Ipa
{
  public static class LinkZuso
  {
    public static string Zuso_AX_PunktortAG() { return "AX_BesondererGebaeudepunkt\nAX_BesondererBauwerkspunkt"; }
    /// <summary>
    /// The two special-point types in this list also appear in the AG list, so one type name can
    /// belong to several lists.
    /// </summary>
    public static string Zuso_AX_PunktortAU() 
    {
      return 
        "AX_Grenzpunkt\n" +
        "AX_Aufnahmepunkt\n" +
        "AX_Sicherungspunkt\n" +
        "AX_SonstigerVermessungspunkt\n" +
        "AX_BesondererGebaeudepunkt\n" +
        "AX_BesondererBauwerkspunkt\n" +
        "AX_BesondererTopographischerPunkt";
    }
    public static string Zuso_AX_PunktortTA() { return "AX_Grenzpunkt"; }
    public static string Zuso_AX_Boeschungsflaeche() { return "AX_BoeschungKliff"; }
    public static string Zuso_AX_Gelaendekante() { return "AX_BoeschungKliff"; }

    public static string ZusoZiel(string axName)
    {
      string Zuso = "";
      if(axName == "AX_PunktortAG") Zuso = LinkZuso.Zuso_AX_PunktortAG();
      else if(axName == "AX_PunktortAU") Zuso = LinkZuso.Zuso_AX_PunktortAU();
      else if(axName == "AX_PunktortTA") Zuso = LinkZuso.Zuso_AX_PunktortTA();
      else if(axName == "AX_Boeschungsflaeche") Zuso = LinkZuso.Zuso_AX_Boeschungsflaeche();
      else if(axName == "AX_Gelaendekante") Zuso = LinkZuso.Zuso_AX_Gelaendekante();
      return Zuso;
    }
  }
}
