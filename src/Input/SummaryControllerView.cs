/*
 * Shows which input controller each of the two players uses, plus a sensitivity row that the
 * designer hides. The constructor attaches localised tooltips to the three captions, adds the
 * tooltip component to Controls, and then translates the control's text under the "ui" section.
 */
using System.Windows.Forms;

using PelleVo.Utilities;

namespace PelleVo.Input
{
    public partial class SummaryControllerView : UserControl
    {
        public SummaryControllerView()
        {
            InitializeComponent();
            var tool_tip = new PelleVo.Controls.LocalisedToolTip();
            tool_tip.CreateToolTipAttach(player_one_controller_label, "default_controller_tooltip", "Default Controller");

            tool_tip.CreateToolTipAttach(player_two_controller_label, "default_controller_tooltip", "Default Controller");
			tool_tip.CreateToolTipAttach(sensitivity_label, "sensitivity_tooltip", "Sensitivity");

            Controls.Add(tool_tip);
            Translate.TranslateControls(this, "ui");
        }

        /// <summary>
        /// Shown beside the player one caption.
        /// </summary>
        public void SetDefaultController(InputController controller) {
            // A null controller shows the translated unknown-controller text instead of calling
            // ToString on null.
            if (controller == null) {
                player_one_controller_setting.Text = Translate.GetString("unknown_controller");
                return;
            }
            player_one_controller_setting.Text = controller.ToString();
        }

        public void SetPlayerTwoController(InputController controller) 
        {
            if (controller == null) {
                player_two_controller_setting.Text = Translate.GetString("unknown_controller");
                return;
            }
            player_two_controller_setting.Text = controller.ToString();
        }

        public void SetControllerSensitivity(float sensitivity) 
        {
            // The value is formatted with Translate.DefaultLanguage, so its decimal separator
            // follows that setting rather than the thread's culture.
            sensitivity_value.Text = sensitivity.ToString(Translate.DefaultLanguage);
        }

        public void SetControllerVibrationLevel(int rumble_level) {
        }
    }
}
