/*
 * Checks that changing the controller rebuilds the Action Mapping rows for the new device, whether
 * the change comes from the tab's own list or from player one's choice on Global Settings. Each
 * test starts with emptied settings and one game pad, "Pad A", through Editor.StartFreshWithPads.
 * Afterwards, key presses on the keyboard and changes to the keyboard controller's bindings must
 * leave the shown rows alone. Dispose closes the editor after each test, so the next start finds
 * no window open.
 */
using System.Windows.Forms;
using Xunit;

namespace PelleVo.Tests
{
    /// <summary>
    /// The Action Mapping tab when its controller changes: from its own list, or when player one's
    /// controller changes on the Global Settings tab.
    /// </summary>
    public class ControllerTests : System.IDisposable
    {
        public void Dispose()
        {
            Editor.Close();
        }

        [Fact]
        public void AnotherControllerDropsTheOldRowsAndStopsListeningToTheOldDevice()
        {
            Editor.StartFreshWithPads("Pad A");
            Editor.ShowTab("action_mapping_tab");
            TextBox keyboard_jump = Editor.Bindings()["Jump"];
            Editor.SelectBinding("Jump");
            ComboBox controllers = Editor.Find<ComboBox>("controller_type_combobox");
            controllers.SelectedIndex = controllers.FindStringExact("Pad A");
            // A disposed box shows the table was rebuilt with new rows, not relabelled in place.
            Assert.True(keyboard_jump.IsDisposed);
            string pad_jump = Editor.Bindings()["Jump"].Text;
            Editor.SelectBinding("Jump");
            // The pad's row is listening now, so a keyboard key must not change it; an unchanged
            // text shows the keyboard device is no longer heard.
            Editor.Press("q");
            Assert.Equal(pad_jump, Editor.Bindings()["Jump"].Text);
        }

        [Fact]
        public void AfterPlayerOneSwitchesTheKeyboardsBindingsNoLongerShow()
        {
            Editor.StartFreshWithPads("Pad A");
            ComboBox player_one = Editor.FindAll<ComboBox>("default_controller_combo")[0];
            player_one.SelectedIndex = player_one.FindStringExact("Pad A");
            string pad_jump = Editor.Bindings()["Jump"].Text;
            CalrivanActionSetBinding binding = new CalrivanActionSetBinding();
            binding.input = "DIK_Q";
            binding.calrivan_controller_type = "CalrivanPCKeyboardController";
            // This changes the keyboard controller's jump binding directly in the input manager,
            // behind the editor's back; the rows, which now show the pad, must not follow it.
            Managers.input_manager.GetInputController("mousekb").SetBinding("gameplay", "jump", binding);
            Assert.Equal(pad_jump, Editor.Bindings()["Jump"].Text);
        }
    }
}
