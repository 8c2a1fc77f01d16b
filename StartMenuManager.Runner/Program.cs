/*
 * Runs a saved shortcut from the command line. Main reads the file named by the first argument,
 * deserializes it into a Shortcut and, if validation passes, hands it to ExecuteShortcut.
 * ExecuteShortcut starts one process per action, in list order, and picks how to launch each one
 * by its Type string. A missing argument, a missing file or a failed validation ends the program
 * silently.
 */
using System;
using System.IO;
using System.Diagnostics;

using StartMenuManager.Core.DataStructures;
using StartMenuManager.Core.DataStructures.Actions;
using StartMenuManager.Core.Serialization;

namespace StartMenuManager.Runner
{
    public class Program
    {
        public static void Main(string[] args)
        {
            if (args == null) return;
            if (args.Length == 0) return;

            if (!File.Exists(args[0])) return;

            StreamReader stream = new StreamReader(args[0]);
            string data = stream.ReadToEnd();
            stream.Close();

            Shortcut shortcut = Serializer.DeserializeShortcut(data);
            // IsValid signals success with null, so any non-null result stops the run before any
            // action starts.
            if (shortcut.IsValid() != null) return;

            ExecuteShortcut(shortcut);
        }

        public static void ExecuteShortcut(Shortcut shortcut)
        {
            // Each action is launched without waiting for it to finish, so it runs alongside the
            // ones started before it.
            foreach (Core.DataStructures.Action action in shortcut.Actions)
            {
                // Each case assumes Type matches the action's concrete class, and a Type with no
                // case is skipped.
                switch (action.Type)
                {
                    case "command":
                        CommandAction command = (action as CommandAction);
                        string args_command;
                        Process process = new Process();

                        // With /k, cmd.exe stays open after the command runs; with /C it exits,
                        // and its window is then hidden.
                        if (command.KeepOpen) { args_command = "/k " + command.Command; }
                        else { args_command = "/C " + command.Command; }

                        ProcessStartInfo process_info = new ProcessStartInfo()
                        {
                            FileName = "cmd.exe",
                            Arguments = args_command
                        };

                        if (!command.KeepOpen) { process_info.WindowStyle = ProcessWindowStyle.Hidden; }

                        process.StartInfo = process_info;
                        process.Start();

                        break;
                    case "file":
                        Process.Start((action as FileAction).Path);
                        break;
                    case "folder":
                        Process.Start((action as FolderAction).Path);
                        break;
                    case "software":
                        Process.Start((action as SoftwareAction).Path);
                        break;
                    case "website":
                        Process.Start((action as WebsiteAction).Url);
                        break;
                }
            }
        }
    }
}
