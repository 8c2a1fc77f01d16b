/*
 * Base of every shortcut action; Type names its kind.
 */
namespace StartMenuManager.Core.DataStructures
{
    public class Action
    {
        public string Type { get; set; }
    }
}
