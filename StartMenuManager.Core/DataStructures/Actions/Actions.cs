/*
 * Concrete action kinds, each adding the one string that Shortcut.IsValid requires to be
 * non-blank.
 */
namespace StartMenuManager.Core.DataStructures.Actions
{
    /// <summary>
    /// Command is rejected by IsValid when null, empty or whitespace; KeepOpen is not checked.
    /// </summary>
    public class CommandAction : Action
    {
        public string Command { get; set; }
        public bool KeepOpen { get; set; }
    }

    public class FileAction : Action
    {
        public string Path { get; set; }
    }

    public class FolderAction : Action
    {
        public string Path { get; set; }
    }

    public class SoftwareAction : Action
    {
        public string Path { get; set; }
    }

    public class WebsiteAction : Action
    {
        public string Url { get; set; }
    }
}
