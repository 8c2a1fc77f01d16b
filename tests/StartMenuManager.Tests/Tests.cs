/*
 * xUnit tests that exercise the PreUninstall and Runner entry points and the Serializer on real
 * files in a temporary directory. Runner tests confirm each action ran by checking for the marker
 * file that its shell command or script writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using StartMenuManager.Core.DataStructures.Actions;
using StartMenuManager.Core.Serialization;
using Xunit;

namespace StartMenuManager.Tests
{
    public class Tests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own random folder
        /// under the temp path.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.GetTempPath() + Path.GetRandomFileName()).FullName;

        [Fact]
        public void PreUninstallDeletesTheShortcutsFolderOnly()
        {
            // settings.json is placed one level above the test output folder, and ShortcutsFolder
            // is given as a full path.
            string settings = AppDomain.CurrentDomain.BaseDirectory + "/../settings.json", folder = dir + "/Menu";
            Directory.CreateDirectory(folder + "/Sub");
            Directory.CreateDirectory(dir + "/Other");
            File.WriteAllText(folder + "/a.lnk", "");
            File.WriteAllText(settings, "{ ShortcutsFolder: '" + folder + "' }");
            Assert.Equal(0, PreUninstall.Program.Main(null));
            Assert.False(Directory.Exists(folder));
            // A sibling folder under the same parent must survive, so only the configured folder
            // and its contents are removed.
            Assert.True(Directory.Exists(dir + "/Other"));

            // An empty settings file must still give exit code 0.
            File.WriteAllText(settings, "");
            Assert.Equal(0, PreUninstall.Program.Main(null));
        }

        [Fact]
        public void RunnerRunsItsActions()
        {
            File.WriteAllText(dir + "/app.sh", "#!/bin/sh\necho > " + dir + "/software");
            Process.Start("chmod", "+x " + dir + "/app.sh").WaitForExit();
            // The 'other' entry becomes a base Action and must not stop the valid actions around
            // it from running.
            Run("{ Type: 'command', Command: 'echo > " + dir + "/command', KeepOpen: true }, { Type: 'other' }, { Type: 'software', Path: '" + dir + "/app.sh' }");
            Assert.True(WaitFor("command"));
            Assert.True(WaitFor("software"));
        }

        [Fact]
        public void RunnerRunsNothingFromAnInvalidShortcut()
        {
            // The second command is blank, so IsValid fails and the first command must not run
            // either; WaitFor polls for its full time before returning false.
            Run("{ Type: 'command', Command: 'echo > " + dir + "/command' }, { Type: 'command', Command: '' }");
            Assert.False(WaitFor("command"));
        }

        [Fact]
        public void SerializerGivesEachTypeItsClass()
        {
            var actions = Serializer.DeserializeShortcut("{ Actions: [ { Type: 'file', Path: 'f' }, { Type: 'folder', Path: 'd' }, { Type: 'website', Url: 'u' }, { Type: 'other' } ] }").Actions;
            Assert.Equal("f", Assert.IsType<FileAction>(actions[0]).Path);
            Assert.Equal("d", Assert.IsType<FolderAction>(actions[1]).Path);
            Assert.Equal("u", Assert.IsType<WebsiteAction>(actions[2]).Url);
            // An unknown Type still deserializes, as the base class.
            Assert.IsType<Core.DataStructures.Action>(actions[3]);
        }

        /// <summary>
        /// An empty string gives an empty Actions array; the other cases give each path or URL kind
        /// a blank or missing value.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("{ Type: 'file', Path: ' ' }")]
        [InlineData("{ Type: 'folder' }")]
        [InlineData("{ Type: 'software' }")]
        [InlineData("{ Type: 'website' }")]
        public void IsValidRefusesAShortcutThatCannotRun(string action)
        {
            Assert.NotNull(Serializer.DeserializeShortcut("{ Actions: [ " + action + " ] }").IsValid());
        }

        private void Run(string actions)
        {
            File.WriteAllText(dir + "/shortcut.json", "{ Actions: [ " + actions + " ] }");
            Runner.Program.Main(new[] { dir + "/shortcut.json" });
        }

        // The Runner does not wait for the processes it starts.
        private bool WaitFor(string file)
        {
            // Checks up to 30 times, 100 ms apart, for about three seconds in total before the
            // final check.
            for (int i = 0; i < 30 && !File.Exists(dir + "/" + file); i++) Thread.Sleep(100);
            return File.Exists(dir + "/" + file);
        }
    }
}
