// Stand-in for Unity's PlayerPrefs: the saved data, read from PlayerPrefs.txt in the persistent data folder
// and written back there by Save, one value a line: its type, key and value, tab-separated and escaped
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		private static Dictionary<string, object> values = null;
		
		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}
		
		private static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					string fileName = FilePath;
					if (File.Exists(fileName))
					{
						foreach (string line in File.ReadAllLines(fileName))
						{
							string[] fields = line.Split('\t');
							string key = Uri.UnescapeDataString(fields[1]);
							string value = Uri.UnescapeDataString(fields[2]);
							if (fields[0] == "int")
							{
								values[key] = int.Parse(value, CultureInfo.InvariantCulture);
							}
							else if (fields[0] == "float")
							{
								values[key] = float.Parse(value, CultureInfo.InvariantCulture);
							}
							else
							{
								values[key] = value;
							}
						}
					}
				}
				return values;
			}
		}
		
		private static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}
		
		public static int GetInt(string key, int defaultValue)
		{
			return Get(key, defaultValue);
		}
		
		public static float GetFloat(string key, float defaultValue)
		{
			return Get(key, defaultValue);
		}
		
		public static string GetString(string key, string defaultValue)
		{
			return Get(key, defaultValue);
		}
		
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}
		
		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
		}
		
		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}
		
		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}
		
		/// <summary>
		/// Unity also saves on a normal quit; this stub writes only when Save is called, so the
		/// example and GameTest.Quit call it themselves.
		/// </summary>
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(pair => string.Join("\t",
				pair.Value is int ? "int" : pair.Value is float ? "float" : "string",
				Uri.EscapeDataString(pair.Key),
				Uri.EscapeDataString(Convert.ToString(pair.Value, CultureInfo.InvariantCulture)))));
		}
	}
}
