/*
 * Shows a read-only summary of the display settings: resolution, fullscreen, vsync and triple
 * buffering. The constructor builds the designer layout, attaches localised tooltips to the four
 * caption labels, then translates the control tree. The setters, called later, only replace the
 * text of the matching value label.
 */
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using PelleVo.Controls;
using PelleVo.Utilities;

namespace PelleVo.Graphics
{
    public partial class SummaryGraphicsView : UserControl
    {
        public SummaryGraphicsView()
        {
            InitializeComponent();
           
            LocalisedToolTip tool_tip = new LocalisedToolTip();
            tool_tip.CreateToolTipAttach( resolution_label, "resolution_tooltip", "Resolution" );
            tool_tip.CreateToolTipAttach( fullscreen_label, "fullscreen_tooltip", "Fullscreen" );   
            tool_tip.CreateToolTipAttach( vsync_label, "vsync_tooltip", "Vsync" );            
            tool_tip.CreateToolTipAttach( triplebuffer_label, "triplebuffer_tooltip", "TripleBuffer" );
            Controls.Add( tool_tip );

            // Runs after the tooltips are attached and uses the "ui" section, so captions and
            // tooltips are localised together.
            Translate.TranslateControls( this, "ui" );


        }

        public void SetResolution( ScreenResolution screen_resolution )
        {
            // Replaces the designer's placeholder text with whatever ScreenResolution.ToString
            // produces.
            resolution_value.Text = screen_resolution.ToString();
        }


        public void SetFullScreenEnabled( bool enabled )
        {
            // Starts from the translated DISABLED string and switches to ENABLED only when the
            // flag is true. The vsync and triple buffer setters repeat this pattern.
            string value = Translate.GetString( "DISABLED" );

            if ( enabled )
            {
                value = Translate.GetString( "ENABLED" );
            }

            fullscreen_value.Text = value;
        }


        public void SetVSyncEnabled( bool enabled )
        {
            string value = Translate.GetString( "DISABLED" );

            if ( enabled )
            {
                value = Translate.GetString( "ENABLED" );
            }

            vsync_value.Text = value;
        }

        public void SetTripleBufferEnabled(bool enabled) {
            string value = Translate.GetString("DISABLED");

            if ( enabled ) {
                value = Translate.GetString("ENABLED");
            }

            triplebuffer_value.Text = value;
        }
    }
}
