using System;
using System.IO;

namespace StartMenuManager.Core.DataStructures
{
    public class SettingsConfig
    {
        public string ShortcutsFolder { get; set; }

        public static SettingsConfig GetDefaultSettings()
        {
            return new SettingsConfig() { ShortcutsFolder = "StartMenuManager" };
        }

        // Within the user's Start Menu programs folder, unless a full path.
        public string GetShortcutsFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), ShortcutsFolder);
        }
    }
}
