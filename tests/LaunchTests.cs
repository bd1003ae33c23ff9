/*
 * Starts the built PelleVo.exe under mono as a separate process, with its splash, and drives its
 * windows through xdotool. Only the folder paths come from Editor; each test clears or prepares
 * the settings folder itself. Every wait is bounded: timeout caps each xdotool search at 30
 * seconds, and WaitForExit fails the test instead of hanging it.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace PelleVo.Tests
{
    /// <summary>
    /// Starts the built editor as a user does, with its splash: launches the game from it, starts
    /// a second copy while it runs, and starts it where its settings can't be made.
    /// </summary>
    public class LaunchTests
    {
        [Fact]
        public void LaunchGameClosesTheEditorAndStartsTheGameInItsOwnFolder()
        {
            string game_folder = Path.GetFullPath(Path.Combine(Editor.EditorFolder, "..", "game"));
            // The old marker goes first, so the wait below sees only this run's file; File.Delete
            // does not throw when the file is absent.
            File.Delete(Path.Combine(game_folder, "game_started.txt"));
            if (Directory.Exists(Editor.SettingsFolder))
            {
                Directory.Delete(Editor.SettingsFolder, true);
            }
            Process editor = Process.Start("mono", Path.Combine(Editor.EditorFolder, "PelleVo.exe"));
            // The Launch Game button, from the top left of the main window.
            Process.Start("timeout", "30 xdotool search --sync --onlyvisible --name \"Settings Editor\" sleep 3 mousemove --window %1 199 538 click 1").WaitForExit();
            Assert.True(editor.WaitForExit(20000));
            // The game writes its line after the editor has exited, so this polls up to 100 times
            // at 100 ms, about ten seconds in all.
            for (int tries = 0; tries < 100 && !File.Exists(Path.Combine(game_folder, "game_started.txt")); tries++)
            {
                System.Threading.Thread.Sleep(100);
            }
            // The game writes its current folder, so this equality shows it was started in the
            // game folder.
            Assert.Equal("Game started in " + game_folder, File.ReadAllText(Path.Combine(game_folder, "game_started.txt")).Trim());
        }

        [Fact]
        public void AStartThatFailsShowsWhyAndEnds()
        {
            if (Directory.Exists(Editor.SettingsFolder))
            {
                Directory.Delete(Editor.SettingsFolder, true);
            }
            Directory.CreateDirectory(Editor.SettingsFolder);
            // A file where the profiles' folder goes stops the start.
            File.WriteAllText(Path.Combine(Editor.SettingsFolder, "data"), "");
            Process editor = Process.Start("mono", Path.Combine(Editor.EditorFolder, "PelleVo.exe"));
            try
            {
                // ^OK$ matches only a window titled exactly OK, the error message, and the click
                // dismisses it. The editor should then exit by itself.
                Process.Start("timeout", "30 xdotool search --sync --onlyvisible --name ^OK$ mousemove --window %1 10 10 click 1").WaitForExit();
                Assert.True(editor.WaitForExit(10000));
            }
            finally
            {
                // The cleanup kills a hung editor and removes the settings folder, so the blocking
                // file cannot break later tests.
                if (!editor.HasExited)
                {
                    editor.Kill();
                }
                Directory.Delete(Editor.SettingsFolder, true);
            }
        }

        [Fact]
        public void ASecondCopyExitsWhileTheFirstRuns()
        {
            Process first = Process.Start("mono", Path.Combine(Editor.EditorFolder, "PelleVo.exe"));
            try
            {
                // Waiting for the first window makes sure the second copy starts while the first
                // is already running.
                Process.Start("timeout", "30 xdotool search --sync --onlyvisible --name \"Settings Editor\"").WaitForExit();
                Process second = Process.Start("mono", Path.Combine(Editor.EditorFolder, "PelleVo.exe"));
                Assert.True(second.WaitForExit(10000));
                Assert.False(first.HasExited);
            }
            finally
            {
                first.Kill();
                first.WaitForExit();
            }
        }
    }
}
