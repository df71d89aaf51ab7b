/*
 * Holds a fixed registry of feature type names paired with numeric codes. The static constructor
 * builds it once through Fill and the Add_ groups, and stores it in m_items keyed by name.
 * Name-to-number lookups use that dictionary, while number-to-name lookups scan it. A second,
 * number-keyed index, m_nos, stays empty until FillNos builds it, and GetType reads only that
 * index. Each AxType also carries Visible and Count state that callers change and that Reset or
 * ClearCount set back, while the Encode and Decode helpers convert between a number and its
 * "A"-prefixed string form.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ipa
{
	/// <summary>
	/// Pairs one feature type number with its name and keeps per-type display state; a new entry
	/// starts visible with a count of zero, which are the values Reset restores.
	/// </summary>
	public class AxType
	{
		private int m_axNo;
		private string m_axName;
		private bool m_visible;
		private int m_count;

		//------------------------------
		//  ***   constructor   ***
		//------------------------------
		public AxType(int axNo, string axName)
		{
			m_axNo = axNo;
			m_axName = axName;
			m_visible = true;
			m_count = 0;
		}

		//------------------------------
		//  ***   properity   ***
		//------------------------------
		public int AxNo
		{
			get { return m_axNo; }
			set { m_axNo = value; }
		}
		public string AxName
		{
			get { return m_axName; }
			set { m_axName = value; }
		}
		public bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; }
		}
		public int Count
		{
			get { return m_count; }
			set { m_count = value; }
		}
	}

	public static class AxTypeData
	{
		/// <summary>
		/// Name-keyed registry; Dictionary.Add rejects a repeated key, so each name registered in
		/// Fill appears only once.
		/// </summary>
		private static Dictionary<string, AxType> m_items;
		/// <summary>
		/// Receives the out value of the most recent GetAxNo lookup and becomes null when that name
		/// is not found; nothing else in this class reads it.
		/// </summary>
		private static AxType m_curr;

		/// <summary>
		/// Number-keyed index over the same AxType objects that m_items holds; it is empty until
		/// FillNos runs and is emptied again by ClearNos.
		/// </summary>
		private static Dictionary<int, AxType> m_nos;

		//------------------------------
		//  ***   constructor   ***
		//------------------------------
		static AxTypeData()
		{
			m_items = new Dictionary<string, AxType>();
			m_nos = new Dictionary<int, AxType>();
			// Both dictionaries must exist before Fill runs, because Add writes into m_items;
			// m_nos is left empty here.
			Fill();
		}

		//------------------------------
		//  ***   fill methods   ***
		//------------------------------
		public static void Fill()
		{
			// Registration already runs from the static constructor; calling Fill again re-adds
			// the same names, and Dictionary.Add throws ArgumentException on the first duplicate.
			Add_AP();
			Add_AX_1();
			Add_AX_2();
			Add_AX_3();
			Add_AX_4();
			Add_AX_5();
			Add_AX_6();
			Add_AX_7();
			Add_AX_8();
			Add_AX_9();
		}

		private static void Add(int axNo, string axName)
		{
			// Creates a new AxType for each name, so each registered name owns its own Visible and
			// Count state.
			m_items.Add(axName, new AxType(axNo, axName));
		}

		/// <summary>
		/// Returns the number for an exact, case-sensitive name match, for example 41001 for
		/// "AX_Wohnbauflaeche", or -1 when the name is not registered; a null name makes
		/// TryGetValue throw ArgumentNullException.
		/// </summary>
		public static int GetAxNo(string objName)
		{
			int iResult = 0;

			if (m_items.TryGetValue(objName, out m_curr) == true)
			{
				iResult = m_curr.AxNo;
			}
			else
			{
				iResult = -1;
			}
			return iResult;
		}

		/// <summary>
		/// Scans every entry and compares AxNo, so the cost grows with the size of the registry; it
		/// returns the first matching name, or an empty string when no entry has that number.
		/// </summary>
		public static string GetAxName(int objNo)
		{
			string strResult = "";

			foreach (KeyValuePair<string, AxType> pair in m_items)
			{
				if (pair.Value.AxNo == objNo)
				{
					strResult = pair.Key;
					break;
				}
			}
			return strResult;
		}
		/// <summary>
		/// The AP_ names use four-digit numbers, while the AX_ groups below use five-digit numbers
		/// whose first digit matches the group suffix; for example, Add_AX_4 holds 41001 to 44007.
		/// </summary>
		private static void Add_AP()
		{
			Add(2310, @"AP_PPO");
			Add(2320, @"AP_LPO");
			Add(2330, @"AP_FPO");
			Add(2341, @"AP_PTO");
			Add(2342, @"AP_LTO");
			Add(2350, @"AP_Darstellung");
		}

		private static void Add_AX_1()
		{
			Add(11001, @"AX_Flurstueck");
			Add(11002, @"AX_BesondereFlurstuecksgrenze");
			Add(11003, @"AX_Grenzpunkt");
			Add(12001, @"AX_LagebezeichnungOhneHausnummer");
			Add(12002, @"AX_LagebezeichnungMitHausnummer");
			Add(12003, @"AX_LagebezeichnungMitPseudonummer");
			Add(12005, @"AX_Lage");
			Add(12006, @"AX_GeoreferenzierteGebaeudeadresse");
			Add(13001, @"AX_Aufnahmepunkt");
			Add(13002, @"AX_Sicherungspunkt");
			Add(13003, @"AX_SonstigerVermessungspunkt");
			Add(13004, @"AX_Netzpunkt");
			Add(14002, @"AX_PunktortAG");
			Add(14003, @"AX_PunktortAU");
			Add(14004, @"AX_PunktortTA");
			Add(15001, @"AX_FortfuehrungsnachweisDeckblatt");
			Add(15002, @"AX_Fortfuehrungsfall");
			Add(16001, @"AX_Reservierung");
			Add(16002, @"AX_PunktkennungUntergegangen");
			Add(16003, @"AX_PunktkennungVergleichend");
			Add(17001, @"AX_HistorischesFlurstueck");
			Add(17002, @"AX_HistorischesFlurstueckALB");
			Add(17003, @"AX_HistorischesFlurstueckOhneRaumbezug");
		}

		private static void Add_AX_2()
		{
			Add(21001, @"AX_Person");
			Add(21002, @"AX_Personengruppe");
			Add(21003, @"AX_Anschrift");
			Add(21004, @"AX_Verwaltung");
			Add(21005, @"AX_Vertretung");
			Add(21006, @"AX_Namensnummer");
			Add(21007, @"AX_Buchungsblatt");
			Add(21008, @"AX_Buchungsstelle");
		}

		private static void Add_AX_3()
		{
			Add(31001, @"AX_Gebaeude");
			Add(31002, @"AX_Bauteil");
			Add(31003, @"AX_BesondereGebaeudelinie");
			Add(31004, @"AX_Firstlinie");
			Add(31005, @"AX_BesondererGebaeudepunkt");
		}

		private static void Add_AX_4()
		{
			Add(41001, @"AX_Wohnbauflaeche");
			Add(41002, @"AX_IndustrieUndGewerbeflaeche");
			Add(41003, @"AX_Halde");
			Add(41004, @"AX_Bergbaubetrieb");
			Add(41005, @"AX_TagebauGrubeSteinbruch");
			Add(41006, @"AX_FlaecheGemischterNutzung");
			Add(41007, @"AX_FlaecheBesondererFunktionalerPraegung");
			Add(41008, @"AX_SportFreizeitUndErholungsflaeche");
			Add(41009, @"AX_Friedhof");
			Add(42001, @"AX_Strassenverkehr");
			Add(42006, @"AX_Weg");
			Add(42009, @"AX_Platz");
			Add(42010, @"AX_Bahnverkehr");
			Add(42015, @"AX_Flugverkehr");
			Add(42016, @"AX_Schiffsverkehr");
			Add(43001, @"AX_Landwirtschaft");
			Add(43002, @"AX_Wald");
			Add(43003, @"AX_Gehoelz");
			Add(43004, @"AX_Heide");
			Add(43005, @"AX_Moor");
			Add(43006, @"AX_Sumpf");
			Add(43007, @"AX_UnlandVegetationsloseFlaeche");
			Add(44001, @"AX_Fliessgewaesser");
			Add(44005, @"AX_Hafenbecken");
			Add(44006, @"AX_StehendesGewaesser");
			Add(44007, @"AX_Meer");
		}

		private static void Add_AX_5()
		{
			Add(51001, @"AX_Turm");
			Add(51002, @"AX_BauwerkOderAnlageFuerIndustrieUndGewerbe");
			Add(51003, @"AX_VorratsbehaelterSpeicherbauwerk");
			Add(51004, @"AX_Transportanlage");
			Add(51005, @"AX_Leitung");
			Add(51006, @"AX_BauwerkOderAnlageFuerSportFreizeitUndErholung");
			Add(51007, @"AX_HistorischesBauwerkOderHistorischeEinrichtung");
			Add(51008, @"AX_HeilquelleGasquelle");
			Add(51009, @"AX_SonstigesBauwerkOderSonstigeEinrichtung");
			Add(51010, @"AX_EinrichtungInOeffentlichenBereichen");
			Add(51011, @"AX_BesondererBauwerkspunkt");
			Add(53001, @"AX_BauwerkImVerkehrsbereich");
			Add(53002, @"AX_Strassenverkehrsanlage");
			Add(53003, @"AX_WegPfadSteig");
			Add(53004, @"AX_Bahnverkehrsanlage");
			Add(53005, @"AX_SeilbahnSchwebebahn");
			Add(53006, @"AX_Gleis");
			Add(53007, @"AX_Flugverkehrsanlage");
			Add(53008, @"AX_EinrichtungenFuerDenSchiffsverkehr");
			Add(53009, @"AX_BauwerkImGewaesserbereich");
			Add(54001, @"AX_Vegetationsmerkmal");
			Add(55001, @"AX_Gewaessermerkmal");
			Add(55002, @"AX_UntergeordnetesGewaesser");
			Add(57001, @"AX_Wasserspiegelhoehe");
			Add(57002, @"AX_SchifffahrtslinieFaehrverkehr");
		}

		private static void Add_AX_6()
		{
			Add(61001, @"AX_BoeschungKliff");
			Add(61002, @"AX_Boeschungsflaeche");
			Add(61003, @"AX_DammWallDeich");
			Add(61005, @"AX_Hoehleneingang");
			Add(61006, @"AX_FelsenFelsblockFelsnadel");
			Add(61007, @"AX_Duene");
			Add(61008, @"AX_Hoehenlinie");
			Add(61009, @"AX_BesondererTopographischerPunkt");
			Add(61010, @"AX_Soll");
			Add(62040, @"AX_Gelaendekante");
			Add(62070, @"AX_MarkanterGelaendepunkt");
			Add(62090, @"AX_BesondererHoehenpunkt");
		}

		private static void Add_AX_7()
		{
			Add(71001, @"AX_KlassifizierungNachStrassenrecht");
			Add(71002, @"AX_AndereFestlegungNachStrassenrecht");
			Add(71003, @"AX_KlassifizierungNachWasserrecht");
			Add(71004, @"AX_AndereFestlegungNachWasserrecht");
			Add(71005, @"AX_SchutzgebietNachWasserrecht");
			Add(71006, @"AX_NaturUmweltOderBodenschutzrecht");
			Add(71007, @"AX_SchutzgebietNachNaturUmweltOderBodenschutzrecht");
			Add(71008, @"AX_BauRaumOderBodenordnungsrecht");
			Add(71009, @"AX_Denkmalschutzrecht");
			Add(71010, @"AX_Forstrecht");
			Add(71011, @"AX_SonstigesRecht");
			Add(71012, @"AX_Schutzzone");
			Add(72001, @"AX_Bodenschaetzung");
			Add(72002, @"AX_MusterLandesmusterUndVergleichsstueck");
			Add(72003, @"AX_GrablochDerBodenschaetzung");
			Add(72004, @"AX_Bewertung");
			Add(72006, @"AX_Tagesabschnitt");
			Add(73002, @"AX_Bundesland");
			Add(73003, @"AX_Regierungsbezirk");
			Add(73004, @"AX_KreisRegion");
			Add(73005, @"AX_Gemeinde");
			Add(73006, @"AX_Gemeindeteil");
			Add(73007, @"AX_Gemarkung");
			Add(73008, @"AX_GemarkungsteilFlur");
			Add(73009, @"AX_Verwaltungsgemeinschaft");
			Add(73010, @"AX_Buchungsblattbezirk");
			Add(73011, @"AX_Dienststelle");
			Add(73012, @"AX_Verband");
			Add(73013, @"AX_LagebezeichnungKatalogeintrag");
			Add(74001, @"AX_Landschaft");
			Add(74002, @"AX_KleinraeumigerLandschaftsteil");
			Add(74005, @"AX_Wohnplatz");
			Add(75001, @"AX_Baublock");
			Add(75002, @"AX_WirtschaftlicheEinheit");
			Add(75003, @"AX_KommunalesGebiet");
			Add(75010, @"AX_Gebiet");
		}

		private static void Add_AX_8()
		{
			Add(81001, @"AX_Benutzer");
			Add(81002, @"AX_Benutzergruppe");
			Add(81003, @"AX_BenutzergruppeMitZugriffskontrolle");
			Add(81004, @"AX_BenutzergruppeNBA");

		}

		private static void Add_AX_9()
		{
			Add(91001, @"AX_Gebaeudeausgestaltung");
			Add(91002, @"AX_TopographischeLinie");
		}

		/// <summary>
		/// Returns every type to the state the AxType constructor gives it: visible, with a count
		/// of zero.
		/// </summary>
		public static void Reset()
		{
			foreach (KeyValuePair<string, AxType> pair in m_items)
			{
				AxType value = pair.Value;
				value.Visible = true;
				value.Count = 0;
			}
		}

		/// <summary>
		/// Zeroes only the counts and leaves each Visible flag as callers set it.
		/// </summary>
		public static void ClearCount()
		{
			foreach (KeyValuePair<string, AxType> pair in m_items)
			{
				pair.Value.Count = 0;
			}
		}

		/// <summary>
		/// Clears m_nos before rebuilding it from m_items, so repeated calls do not collide with
		/// earlier keys; Dictionary.Add still throws if two registered names carry the same number.
		/// </summary>
		public static void FillNos()
		{
			m_nos.Clear();

			AxType axType;
			foreach (KeyValuePair<string, AxType> pair in m_items)
			{
				axType = pair.Value;
				m_nos.Add(axType.AxNo, axType);
			}
		}

		/// <summary>
		/// Reads only m_nos, so it returns null for every number until FillNos has run, and null
		/// for any number that is not registered.
		/// </summary>
		public static AxType GetType(int axNo)
		{
			AxType axType = null;
			if (m_nos.TryGetValue(axNo, out axType) == false)
			{
				axType = null;
			}
			return axType;
		}

		public static void ClearNos()
		{
			// After this call GetType returns null again until the next FillNos.
			m_nos.Clear();
		}
		//------------------------------
		//  ***   properity   ***
		//------------------------------

		public static Dictionary<string, AxType> Items
		{
			// Returns the dictionary itself rather than a copy, so a caller that adds or removes
			// entries changes the registry that every lookup here uses.
			get { return m_items; }
		}

		/// <summary>
		/// Builds a new collection on each call but fills it with the same AxType objects; changing
		/// Visible or Count through the list therefore changes the registry entries, while adding
		/// or removing list items does not.
		/// </summary>
		public static ObservableCollection<AxType> GetList()
		{
			ObservableCollection<AxType> list = new ObservableCollection<AxType>();

			foreach (KeyValuePair<string, AxType> pair in m_items)
			{
				list.Add(pair.Value);
			}
			return list;
		}

		//------------------------------
		//  ***   for select of feature type name   ***
		//------------------------------
		public static string EncodeAxNo(int axNo)
		{
			// Prefixes the number with "A", so 41001 becomes "A41001"; the Decode methods below
			// drop that first character again.
			return "A" + axNo.ToString();
		}

		public static int DecodeAxNo(string axName)
		{
			// Skips the first character whatever it is, so "A41001" gives 41001; int.Parse throws
			// FormatException when the rest is not a number, and Substring throws on an empty
			// string.
			return int.Parse(axName.Substring(1));
		}

		public static string DecodeAxNoToStr(string axName)
		{
			// Splits the string the same way as DecodeAxNo but keeps the digits as text, so
			// "A41001" gives "41001" without parsing.
			return axName.Substring(1);
		}

		public static string DecodeAxName(string axName)
		{
			// Parses the number and then uses the scanning GetAxName, so "A41001" gives
			// "AX_Wohnbauflaeche" and an unregistered number gives an empty string.
			return GetAxName(int.Parse(axName.Substring(1)));
		}
	}
}
