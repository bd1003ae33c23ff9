/*
 * Tests that drive the settings editor through the Editor helper and call profiles, parameters,
 * action sets, controllers, translation and devices directly. File-based tests write XML into the
 * temp folder, load it through the class under test and check the values that come back. Editor
 * tests start the editor, find controls by name, click them and then read the saved files. xUnit
 * builds a new instance for each test and calls Dispose after each one, so every test ends by
 * closing the editor.
 */
using System.IO;
using System.Windows.Forms;
using PelleVo.Calrivan;
using PelleVo.Utilities;
using Xunit;

namespace PelleVo.Tests
{
    /// <summary>
    /// The rules and error paths that the jobs rest on: settings keep their types through a save,
    /// unreadable values and failed writes, conflicts in files that were saved before, actions
    /// that a bindings file gives no bindings, controllers and listeners asked of what is not
    /// there, and the texts and key names that the windows show.
    /// </summary>
    public class RuleTests : System.IDisposable
    {
        public void Dispose()
        {
            // Runs after every test, including tests that never start the editor.
            Editor.Close();
        }

        [Fact]
        public void ProfileValuesKeepTheirTypesThroughASave()
        {
            string file = Path.Combine(Path.GetTempPath(), "profile_rule_test.xml");
            PlayerProfile profile = new PlayerProfile();
            profile.SetDefaults();
            // Only two options are set here; every other option keeps the value SetDefaults gave
            // it.
            profile.SetOption<float>("Music_Volume", 0.6f);
            profile.SetOption<string>("player_two_controller_guid", "{PAD}");
            profile.Save(file);
            PlayerProfile loaded = CalrivanObject<PlayerProfile>.Load(file);
            Assert.Equal(0.6f, loaded.GetOption<float>("Music_Volume"));
            // Rumble_Strength is never set, so this 3 can only come from SetDefaults, and it must
            // survive the save and load as an int.
            Assert.Equal(3, loaded.GetOption<int>("Rumble_Strength"));
            Assert.Equal("{PAD}", loaded.GetOption<string>("player_two_controller_guid"));
        }

        [Fact]
        public void AVersionThatIsNoNumberIsUpgradedAsUnversioned()
        {
            string file = Path.Combine(Path.GetTempPath(), "parameters_rule_test.xml");
            // The version text abc is not a number, so the load must treat the file as
            // unversioned. The asserts expect the stored language 12 to be read back as 9,
            // fullscreen to stay false, and the file to be rewritten with version 100.
            File.WriteAllText(file, "<IXREVIOApplicationParameters><version>abc</version><language>12</language><fullscreen>false</fullscreen></IXREVIOApplicationParameters>");
            ApplicationParameters parameters = ApplicationParameters.Load(file);
            Assert.Equal(9, parameters.GetOption<int>("language"));
            Assert.False(parameters.GetOption<bool>("fullscreen"));
            Assert.Equal("100", Editor.ReadXml(file, "version"));
        }

        [Fact]
        public void AFailedWriteKeepsApplyEnabledForARetry()
        {
            Editor.StartFresh();
            // A directory with the bindings file's name stands where the file would be written, so
            // the save on Apply fails.
            Directory.CreateDirectory(Path.Combine(Editor.SettingsFolder, "gameplay_mousekb.xml"));
            Editor.ShowTab("action_mapping_tab");
            Editor.SelectBinding("Jump");
            Editor.Press("q");
            Editor.Find<Button>("apply_button").PerformClick();
            // After the failed write, Apply stays enabled so the user can try again.
            Assert.True(Editor.Find<Button>("apply_button").Enabled);
            // With the directory gone, the second click can write the file, and Apply then turns
            // off.
            Directory.Delete(Path.Combine(Editor.SettingsFolder, "gameplay_mousekb.xml"));
            Editor.Find<Button>("apply_button").PerformClick();
            Assert.False(Editor.Find<Button>("apply_button").Enabled);
            // The q pressed for Jump is saved under the lower-case action name as the key name
            // DIK_Q.
            Assert.Equal("DIK_Q", Editor.SavedBinding("jump"));
        }

        [Fact]
        public void AnActionWithNoBindingsLoadsAndKeepsTheNextActionsBindings()
        {
            string file = Path.Combine(Path.GetTempPath(), "empty_maps_rule_test.xml");
            File.WriteAllText(file, "<CalrivanStream><action_set><mabinput_control_action_set><entry><set_name>gameplay</set_name><control_actions>"
                + "<entry><action_name>jump</action_name><controller_maps /></entry>"
                + "<entry><action_name>attack</action_name><controller_maps><entry><controller_class_id>CalrivanPCMouseController</controller_class_id>"
                + "<controller_input_name>CALRIVAN_PC_MOUSE_LEFT</controller_input_name></entry></controller_maps></entry>"
                + "<entry><action_name>use</action_name><controller_maps /></entry>"
                + "</control_actions></entry></mabinput_control_action_set></action_set></CalrivanStream>");
            // The load runs on a task with a five-second wait, so a load that never finishes on an
            // empty controller_maps fails the test instead of hanging it.
            System.Threading.Tasks.Task<CalrivanActionSet> load = System.Threading.Tasks.Task.Run(() => CalrivanActionSet.Load(file));
            Assert.True(load.Wait(5000));
            // Actions keep file order, even with attack placed between two actions that have no
            // bindings.
            Assert.Equal(new[] { "jump", "attack", "use" }, load.Result.GetActions());
            // An empty controller_maps gives jump no binding and does not take attack's binding.
            Assert.False(load.Result.ContainsBinding("jump", "CalrivanPCMouseController"));
            Assert.Equal("CALRIVAN_PC_MOUSE_LEFT", load.Result.GetBinding("attack", "CalrivanPCMouseController").input);
        }

        [Fact]
        public void ControllersAndTheirListenersCopeWithWhatIsNotThere()
        {
            Editor.StartFresh();
            InputController keyboard = Managers.input_manager.GetInputController("mousekb");
            // Equals against null and against an object of another type must return false.
            Assert.False(keyboard.Equals(null));
            Assert.False(keyboard.Equals("Keyboard and Mouse"));

            System.EventHandler<InputEventArgs> listener = delegate { };
            Managers.input_manager.AddInputListener(InputDeviceType.Gamepad, listener);
            // Adding and removing a gamepad listener must work whether or not a gamepad is
            // attached.
            Managers.input_manager.RemoveInputListener(InputDeviceType.Gamepad, listener);

            PelleVo.Input.PlayerControllerOptionsView player = new PelleVo.Input.PlayerControllerOptionsView("Player One");
            InputController selected = keyboard;
            // selected starts as the keyboard, so the null check below shows the event fired for
            // the second call with a null value.
            player.DefaultControllerChanged += (sender, e) => selected = e.value;
            player.AddController(keyboard);
            player.SetDefaultController(keyboard);
            player.SetDefaultController(null);
            Assert.Null(selected);
        }

        [Fact]
        public void ConflictsInSavedBindingsShowAtStartAndYesOnExitKeepsTheWindow()
        {
            Editor.StartFresh();
            Editor.Close();
            // The saved bindings copy the game's default gameplay map with DIK_E replaced by
            // DIK_SPACE, which gives exactly one conflict at start.
            File.WriteAllText(Path.Combine(Editor.SettingsFolder, "gameplay_mousekb.xml"),
                File.ReadAllText(Path.Combine(Editor.EditorFolder, "../data/PC/input_maps/gameplay.xml")).Replace("DIK_E", "DIK_SPACE"));
            Editor.Start();
            Assert.Equal("1 Conflict(s)", Editor.Find<Label>("save_error_label").Text);
            Editor.ShowTab("action_mapping_tab");
            Assert.Equal("Space", Editor.Bindings()["Use"].Text);
            Assert.Equal("Left Button", Editor.Bindings()["Attack"].Text);
            // The Yes answer is queued for the prompt that the exit click raises.
            Editor.Answer("Yes");
            Editor.Find<Button>("exit_button").PerformClick();
            // Answering Yes leaves the main window open instead of closing it.
            Assert.False(Program.main_window.IsDisposed);
        }

        [Fact]
        public void TheLanguageFileGivesNullForAMissingKeyAndLeavesUnnamedControlsAlone()
        {
            // A missing key gives null, not the key text.
            Assert.Null(Translate.GetString("no_such_key"));
            Assert.Equal("../game/Game.exe", Translate.GetString("GAME_EXECUTABLE"));
            Label label = new Label();
            label.Name = "no_such_key";
            label.Text = "unchanged";
            // The label's name is not a key in the language file, so its text stays as it was.
            Translate.TranslateControls(label, "ui");
            Assert.Equal("unchanged", label.Text);
        }

        [Fact]
        public void KeyboardInputsReadAsDirectInputKeyNames()
        {
            KeyboardDevice keyboard = (KeyboardDevice)DirectInputDevice.CreateInputDevice(Microsoft.DirectX.DirectInput.SystemGuid.Keyboard);
            Assert.Equal("Space", keyboard.GetFriendlyInputName("DIK_SPACE"));
            // A mouse input name is not a keyboard input, so the keyboard gives no friendly name
            // for it.
            Assert.Null(keyboard.GetFriendlyInputName("CALRIVAN_PC_MOUSE_LEFT"));
        }
    }
}
