/*
 * Holds a shortcut's action list and reports the first reason it cannot run: either the list is
 * empty or a known action kind has a blank value.
 */
using System.Collections.Generic;
using StartMenuManager.Core.DataStructures.Actions;

namespace StartMenuManager.Core.DataStructures
{
    public class Shortcut
    {
        /// <summary>
        /// Starts empty, so Serializer adds to it directly.
        /// </summary>
        public List<Action> Actions { get; set; } = new List<Action>();

        // Returns null when the shortcut can run, else a message saying what is wrong.
        public string IsValid()
        {
            if (Actions.Count == 0) return "The shortcut has no actions.";

            foreach (Action action in Actions)
            {
                string value;
                switch (action)
                {
                    case CommandAction a: value = a.Command; break;
                    case FileAction a: value = a.Path; break;
                    case FolderAction a: value = a.Path; break;
                    case SoftwareAction a: value = a.Path; break;
                    case WebsiteAction a: value = a.Url; break;
                    // A base Action or any other subclass has no value to check, so it is skipped
                    // and never makes the shortcut invalid.
                    default: continue;
                }
                if (string.IsNullOrWhiteSpace(value)) return "A " + action.Type + " action has no value.";
            }
            return null;
        }
    }
}
