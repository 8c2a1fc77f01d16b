/*
 * Loads the saved settings, falling back to defaults when the file is missing or deserializes to
 * null, then recursively deletes the directory returned by the settings' shortcuts path.
 */
using StartMenuManager.Core.DataStructures;
using Newtonsoft.Json;
using System;
using System.IO;

namespace StartMenuManager.PreUninstall
{
    public class Program
    {
        private static SettingsConfig settings;

        public static int Main(string[] args)
        {
            // Read settings.json from the parent of the program directory.
            string settingsFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\settings.json");
            if (File.Exists(settingsFilePath))
            {
                StreamReader jsonFile = new StreamReader(settingsFilePath);
                string json = jsonFile.ReadToEnd();
                jsonFile.Close();
                settings = JsonConvert.DeserializeObject<SettingsConfig>(json);
            }
            else
            {
                // Revert to default settings.
                settings = SettingsConfig.GetDefaultSettings();
            }

            // Empty or literal "null" JSON makes DeserializeObject return null, so this second
            // fallback keeps the settings usable below.
            if (settings == null)
            {
                settings = SettingsConfig.GetDefaultSettings();
            }

            string folderPath = settings.GetShortcutsFilePath();
            if (Directory.Exists(folderPath))
            {
                // Deleting recursively removes the whole directory and its contents; the exit code
                // is 0 whether or not the directory existed.
                Directory.Delete(folderPath, true);
            }

            return 0;
        }
    }
}
