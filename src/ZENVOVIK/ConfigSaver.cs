using UnityEngine;
using System.IO;
using System.Text.Json;

namespace ZENVOVIK
{
	/// <summary>
	/// Keeps the ConfigParameters in a file under Application.persistentDataPath.
	/// </summary>
	public class ConfigSaver
	{
		public ConfigParameters parameters = new ConfigParameters();

		private static readonly JsonSerializerOptions OPTIONS = new JsonSerializerOptions { IncludeFields = true };

		private static string FilePath { get { return Path.Combine (Application.persistentDataPath, "config.json"); } }

		/// <summary>
		/// Reads the saved file, or starts from defaults when there is none; only once.
		/// </summary>
		public static void LoadIfNotExists()
		{
			if (CONFIG_SAVER == null) 
			{
				CONFIG_SAVER = new ConfigSaver ();
				if (File.Exists (FilePath)) 
				{
					CONFIG_SAVER.parameters = JsonSerializer.Deserialize<ConfigParameters> (File.ReadAllText (FilePath), OPTIONS);
				}
			}
		}

		public void Save()
		{
			File.WriteAllText (FilePath, JsonSerializer.Serialize (parameters, OPTIONS));
		}

		public static ConfigSaver CONFIG_SAVER = null;
	}
}
