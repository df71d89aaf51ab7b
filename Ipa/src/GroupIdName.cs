/*
 * Keeps a static list of id and name pairs and looks them up in either direction by a linear
 * search.
 */
using System.Collections.Generic;

namespace Ipa
{
	public class IdName
	{
		public string				Id;
		public string				Name;

		public IdName(string id, string name)
		{
			Id = id;
			Name = name;
		}
	}

	public class GroupIdName
	{
		/// <summary>
		/// The list is shared by all callers, and duplicates are allowed. Lookups return the first
		/// match, or an empty string when nothing matches.
		/// </summary>
		private static List<IdName> m_ids = new List<IdName>();

		public static void Add(string id, string name)
		{
			m_ids.Add(new IdName(id, name));
		}

		public static string GetId(string name)
		{
			string id = "";
			foreach (var item in m_ids)
			{
				if (item.Name == name)
				{
					id = item.Id;
					break;
				}
			}
			return id;
		}

		public static string GetName(string id)
		{
			string name = "";
			foreach(var item in m_ids)
			{
				if (item.Id == id)
				{
					name = item.Name;
					break;
				}
			}
			return name;
		}
	}
}
