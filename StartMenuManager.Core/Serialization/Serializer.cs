/*
 * Turns shortcut JSON into a Shortcut by reading each element of the Actions array as the Action
 * subclass that its Type string names.
 */
using Newtonsoft.Json.Linq;
using StartMenuManager.Core.DataStructures;
using StartMenuManager.Core.DataStructures.Actions;

namespace StartMenuManager.Core.Serialization
{
    public static class Serializer
    {
        public static Shortcut DeserializeShortcut(string json)
        {
            Shortcut shortcut = new Shortcut();
            // A missing Actions key gives an empty list, which IsValid then rejects.
            foreach (JToken action in JObject.Parse(json)["Actions"] ?? new JArray())
            {
                shortcut.Actions.Add((DataStructures.Action)action.ToObject(GetActionClass((string)action["Type"])));
            }
            return shortcut;
        }

        private static System.Type GetActionClass(string type)
        {
            switch (type)
            {
                case "command": return typeof(CommandAction);
                case "file": return typeof(FileAction);
                case "folder": return typeof(FolderAction);
                case "software": return typeof(SoftwareAction);
                case "website": return typeof(WebsiteAction);
                // A null or unknown Type falls back to the base Action, so the entry is kept, but
                // IsValid does not check it.
                default: return typeof(DataStructures.Action);
            }
        }
    }
}
