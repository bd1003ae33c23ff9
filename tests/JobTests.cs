/*
 * Works each of the editor's jobs end to end on its real window, as a user would. Every test
 * starts with an emptied settings folder, changes controls or presses keys, then checks the
 * Summary labels, the state of the controls and the XML files that Apply writes. Key presses and
 * clicks go through xdotool to the X display, and the assembly runs its tests one at a time.
 * Dispose closes the editor after each test, so the next test starts with no window open.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PelleVo.Tests
{
    /// <summary>
    /// One test a job, each through the editor's own windows as a user works them.
    /// </summary>
    public class JobTests : System.IDisposable
    {
        public void Dispose()
        {
            Editor.Close();
        }

        [Fact]
        public void FirstStartSavesTheDefaultsAndShowsEveryTab()
        {
            // The reads below go to disk, so a first start must write these settings files before
            // any Apply, and Apply starts disabled because nothing has changed yet.
            Editor.StartFresh();
            Assert.Equal("True", Editor.ReadSetting("application_parameters.xml", "fullscreen"));
            Assert.Equal("1280x1024", Editor.ReadSetting("application_parameters.xml", "screen_resolution"));
            Assert.Equal("mousekb", Editor.ReadSetting("data/profiles/default_plr_profile.xml", "singleplayer_controller_guid"));
            Assert.Equal(new[] { "Summary", "Graphics", "Audio", "Controller", "Language" }, Editor.TabTexts("summary_tab"));
            Assert.Equal(new[] { "Global Settings", "Action Mapping" }, Editor.TabTexts("action_mapping_tab"));
            Assert.False(Editor.Find<Button>("apply_button").Enabled);
        }

        [Fact]
        public void GraphicsChangesFollowInTheSummaryAndApplySavesThem()
        {
            Editor.StartFresh();
            // Setting Checked in code raises the same change event a click does, so the Summary
            // label follows without pumping the message loop.
            Editor.Find<CheckBox>("vsync_checkbox").Checked = false;
            Assert.Equal("Disabled", Editor.Find<Label>("vsync_value").Text);
            Editor.Find<Button>("apply_button").PerformClick();
            Assert.Equal("False", Editor.ReadSetting("application_parameters.xml", "vsync_enabled"));
        }

        [Fact]
        public void AudioChangesFollowInTheSummaryAndApplySavesThem()
        {
            Editor.StartFresh();
            // With 2 of 5 steps the label reads "2 / 5", and Apply saves 2 divided by 5, which is
            // 0.4.
            Editor.Find<TrackBar>("music_volume_slider").Value = 2;
            Assert.Equal("2 / 5", Editor.Find<Label>("music_volume_value").Text);
            Editor.Find<Button>("apply_button").PerformClick();
            Assert.Equal("0.4", Editor.ReadSetting("data/profiles/default_plr_profile.xml", "Music_Volume"));
            Editor.ShowTab("audio_tab");
            Editor.Find<Button>("audio_defaults_button").PerformClick();
            Assert.Equal(5, Editor.Find<TrackBar>("music_volume_slider").Value);
        }

        [Fact]
        public void LanguageChangesFollowInTheSummaryAndResetIsSaved()
        {
            Editor.StartFresh();
            Editor.Find<ComboBox>("language_combo").SelectedIndex = 1;
            Assert.Equal("français", Editor.Find<Label>("language_value").Text);
            Editor.Find<Button>("apply_button").PerformClick();
            Assert.Equal("12", Editor.ReadSetting("application_parameters.xml", "language"));
            Editor.ShowTab("language_tab");
            // The defaults button changes only the controls; the second Apply is what writes the
            // reset value that is read back.
            Editor.Find<Button>("language_defaults_button").PerformClick();
            Editor.Find<Button>("apply_button").PerformClick();
            Assert.Equal("9", Editor.ReadSetting("application_parameters.xml", "language"));
        }

        [Fact]
        public void OnePadForBothPlayersIsASharedControllerConflict()
        {
            Editor.StartFreshWithPads("Pad A");
            ComboBox[] players = Editor.FindAll<ComboBox>("default_controller_combo");
            // Choosing the pad for player one also selects it on the Action Mapping tab.
            players[0].SelectedIndex = players[0].FindStringExact("Pad A");
            Assert.Equal("Pad A", Editor.Find<ComboBox>("controller_type_combobox").Text);
            // With the same pad for both players, the conflict is counted in the save error label.
            // The global defaults then put player two back on Keyboard and Mouse, which hides the
            // label.
            players[1].SelectedIndex = players[1].FindStringExact("Pad A");
            Assert.Equal("1 Conflict(s)", Editor.Find<Label>("save_error_label").Text);
            Assert.True(Editor.Find<Label>("save_error_label").Visible);
            Editor.ShowTab("controller_tab_global_settings_tab");
            Editor.Find<Button>("controller_global_settings_defaults_button").PerformClick();
            Assert.False(Editor.Find<Label>("save_error_label").Visible);
            Assert.Equal("Keyboard and Mouse", players[1].Text);
        }

        [Fact]
        public void PressingAKeyRebindsTheActionAndAConflictIsMarkedAndNamed()
        {
            Editor.StartFresh();
            Editor.ShowTab("action_mapping_tab");
            Editor.SelectBinding("Jump");
            Editor.Press("q");
            // Once a key is bound, focus moves on to the next row, Attack, and that row listens in
            // turn.
            Assert.Equal("Q", Editor.Bindings()["Jump"].Text);
            Assert.True(Editor.Bindings()["Attack"].Focused);
            // Escape leaves Attack's binding as it was, yet the w that follows still binds it, so
            // the box keeps listening after Escape.
            Editor.Press("Escape");
            Assert.Equal("Left Button", Editor.Bindings()["Attack"].Text);
            Editor.Press("w");
            Assert.Equal("W", Editor.Bindings()["Attack"].Text);
            Assert.Equal("W is bound to more than one action", Editor.Find<Label>("error_label").Text);
            // W already belongs to Move Forward, so both boxes take the same conflict colour while
            // the label names the key.
            Assert.Equal(Editor.Bindings()["Move Forward"].BackColor, Editor.Bindings()["Attack"].BackColor);
            Editor.Find<Button>("input_mapping_defaults_button").PerformClick();
            Assert.Equal("Space", Editor.Bindings()["Jump"].Text);
            Assert.False(Editor.Find<Label>("error_label").Visible);
        }

        [Fact]
        public void AKeyPressedWhileAnotherIsHeldIsBound()
        {
            Editor.StartFresh();
            Editor.ShowTab("action_mapping_tab");
            Editor.SelectBinding("Jump");
            // W is bound to Jump on its keydown, and focus moves to Attack. Q, pressed while W is
            // still held, is therefore bound to Attack.
            Editor.Xdotool("keydown w");
            Editor.Xdotool("keydown q");
            Editor.Xdotool("keyup q keyup w");
            Assert.Equal("W", Editor.Bindings()["Jump"].Text);
            Assert.Equal("Q", Editor.Bindings()["Attack"].Text);
        }

        [Fact]
        public void ApplySavesTheBindingsAndWithAConflictOpensTheErrorPanel()
        {
            Editor.StartFresh();
            Editor.ShowTab("action_mapping_tab");
            Editor.SelectBinding("Jump");
            Editor.Press("q");
            Editor.Find<Button>("apply_button").PerformClick();
            // A set of bindings with no conflict is written straight to gameplay_mousekb.xml.
            Assert.Equal("DIK_Q", Editor.SavedBinding("jump"));
            Editor.Press("w");
            // W now clashes with Move Forward. This Apply opens the error panel, disables Apply,
            // and leaves the saved attack binding as it was.
            Editor.Find<Button>("apply_button").PerformClick();
            Assert.True(Editor.Find<ErrorDialog>("ErrorDialog").Visible);
            Assert.False(Editor.Find<Button>("apply_button").Enabled);
            // The new conflict, below its heading, is marked until the panel's cleanup runs.
            ListBox errors = Editor.Find<ListBox>("error_listbox");
            // The list must paint before the screen is sampled. Item 1 is the conflict below its
            // heading, and the offset of 2 by 2 samples inside that row rather than on its edge.
            Editor.Pump(200);
            Assert.Equal(System.Drawing.Color.FromArgb(255, 127, 127), Editor.ScreenColour(errors, errors.GetItemRectangle(1).Location + new System.Drawing.Size(2, 2)));
            Assert.Equal("CALRIVAN_PC_MOUSE_LEFT", Editor.SavedBinding("attack"));
            // Clicking the save error label closes the panel.
            Editor.Click(Editor.Find<Label>("save_error_label"));
            Assert.False(Editor.Find<ErrorDialog>("ErrorDialog").Visible);
        }
    
        [Fact]
        public void ResetAllRestoresEveryTabOnceConfirmed()
        {
            Editor.StartFresh();
            // The fresh default is recorded first; index 0 must give a different resolution for
            // the check to mean anything.
            string resolution = Editor.Find<Label>("resolution_value").Text;
            Editor.Find<CheckBox>("fullscreen_checkbox").Checked = false;
            Editor.Find<ComboBox>("resolution_combo").SelectedIndex = 0;
            Assert.NotEqual(resolution, Editor.Find<Label>("resolution_value").Text);
            Editor.Find<CheckBox>("vsync_checkbox").Checked = false;
            Editor.Find<TrackBar>("music_volume_slider").Value = 2;
            Editor.Find<ComboBox>("language_combo").SelectedIndex = 1;
            // Answer is armed before the click, because the confirmation is modal and PerformClick
            // returns only after it is answered. The timer ticks inside the modal loop and clicks
            // Yes.
            Editor.Answer("Yes");
            Editor.Find<Button>("reset_all_button").PerformClick();
            Assert.Equal("Enabled", Editor.Find<Label>("fullscreen_value").Text);
            Assert.Equal(resolution, Editor.Find<Label>("resolution_value").Text);
            Assert.Equal("Enabled", Editor.Find<Label>("vsync_value").Text);
            Assert.Equal("5 / 5", Editor.Find<Label>("music_volume_value").Text);
            Assert.Equal("English", Editor.Find<Label>("language_value").Text);
        }

        [Fact]
        public void ExitAsksToSaveAndCancelStays()
        {
            Editor.StartFresh();
            Editor.Find<CheckBox>("vsync_checkbox").Checked = false;
            // Cancel at the save prompt keeps the editor open; Yes then saves and closes it.
            Editor.Answer("Cancel");
            Editor.Find<Button>("exit_button").PerformClick();
            Assert.False(Program.main_window.IsDisposed);
            Editor.Answer("Yes");
            Editor.Find<Button>("exit_button").PerformClick();
            Assert.True(Program.main_window.IsDisposed);
            // After Yes, the changed vsync setting is on disk, and the registry value under the
            // opened key has been set to 1.
            Assert.Equal("False", Editor.ReadSetting("application_parameters.xml", "vsync_enabled"));
            Assert.Equal(1, Registry.CurrentUser.OpenSubKey(@"Software\Valve\Steam\Apps\STEAM_APP_ID").GetValue("Initial Settings"));
        }

        [Fact]
        public void SetupModeOffersContinueInsteadOfExitAndLaunchGame()
        {
            // The "-setup" argument swaps Exit and Launch Game for a single Continue button.
            Editor.StartFresh("-setup");
            Assert.True(Editor.Find<Button>("continue_button").Visible);
            Assert.False(Editor.Find<Button>("exit_button").Visible);
            Assert.False(Editor.Find<Button>("launch_game_button").Visible);
        }
    }
}
