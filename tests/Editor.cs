using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PelleVo;
using PelleVo.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelleVo.Tests
{
    /// <summary>
    /// Starts the editor in the test process the way Program.Main joins it, without its message
    /// loop, from the built editor's folder and with a settings folder that the test empties.
    /// </summary>
    internal static class Editor
    {
        public static string EditorFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "editor"));
        public static string SettingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Tellaren", "SH");

        public static MainWindow Start(params string[] args)
        {
            Close();
            Directory.SetCurrentDirectory(EditorFolder);
            Program.command_line_arguments = new CommandLineArguments(args);
            Program.game_profile_directory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/Tellaren/SH/";
            Program.main_window = new MainWindow();
            Managers.Initialise();
            Assert.True(Program.main_window.Initialise());
            Translate.TranslateControls(Program.main_window, "ui");
            Program.main_window.Show();
            Application.DoEvents();
            return Program.main_window;
        }

        /// <summary>Starts with no settings files, as on a first run.</summary>
        public static MainWindow StartFresh(params string[] args)
        {
            Close();
            if (Directory.Exists(SettingsFolder))
            {
                Directory.Delete(SettingsFolder, true);
            }
            return Start(args);
        }

        /// <summary>Starts with no settings files, and the game pads named, as on a first run.</summary>
        public static MainWindow StartFreshWithPads(string gamepads)
        {
            Environment.SetEnvironmentVariable("DIRECTINPUT_GAMEPADS", gamepads);
            try
            {
                return StartFresh();
            }
            finally
            {
                Environment.SetEnvironmentVariable("DIRECTINPUT_GAMEPADS", null);
            }
        }

        /// <summary>
        /// Ends the editor without its save prompt, once the error dialog's cleanup timer, which
        /// each error check starts, has run.
        /// </summary>
        public static void Close()
        {
            if (Program.main_window != null && !Program.main_window.IsDisposed)
            {
                Pump(1600);
                Managers.Cleanup();
                Program.main_window.Dispose();
            }
        }

        public static T Find<T>(string name) where T : Control
        {
            return Program.main_window.Controls.Find(name, true).OfType<T>().First();
        }

        /// <summary>Runs the message loop for a while, as Program.Main's loop does.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Application.RaiseIdle(new EventArgs());
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>The Action Mapping tab's binding boxes, by their action's label.</summary>
        public static System.Collections.Generic.Dictionary<string, TextBox> Bindings()
        {
            TableLayoutPanel table = Find<TableLayoutPanel>("controller_input_binding_table");
            System.Collections.Generic.Dictionary<string, TextBox> bindings = new System.Collections.Generic.Dictionary<string, TextBox>();
            for (int row = 0; table.GetControlFromPosition(0, row) != null; row++)
            {
                bindings[table.GetControlFromPosition(0, row).Text] = (TextBox)table.GetControlFromPosition(1, row);
            }
            return bindings;
        }

        /// <summary>Presses a key on the X display as a user would, with xdotool.</summary>
        public static void Press(string key)
        {
            Xdotool("key " + key);
        }

        /// <summary>Runs xdotool with these arguments, such as "keydown w", then lets the editor see them.</summary>
        public static void Xdotool(string arguments)
        {
            System.Diagnostics.Process.Start("xdotool", arguments).WaitForExit();
            Pump(300);
        }

        /// <summary>Clicks the control on the X display as a user would, with xdotool.</summary>
        public static void Click(Control control)
        {
            System.Drawing.Point point = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
            System.Diagnostics.Process.Start("xdotool", "mousemove " + point.X + " " + point.Y + " click 1").WaitForExit();
            Pump(300);
        }

        /// <summary>
        /// Clicks the action's binding box, then waits for the editor to listen for input, which
        /// it starts on a timer thread a quarter of a second after the click.
        /// </summary>
        public static void SelectBinding(string action)
        {
            Click(Bindings()[action]);
            Pump(1000);
        }

        /// <summary>The colour that the X display shows at this point of the control.</summary>
        public static System.Drawing.Color ScreenColour(Control control, System.Drawing.Point point)
        {
            using (System.Drawing.Bitmap pixel = new System.Drawing.Bitmap(1, 1))
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(pixel))
                {
                    graphics.CopyFromScreen(control.PointToScreen(point), System.Drawing.Point.Empty, pixel.Size);
                }
                return pixel.GetPixel(0, 0);
            }
        }

        /// <summary>Clicks the given button of the next message box that the editor shows.</summary>
        public static void Answer(string button)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    Button answer = form.Controls.OfType<Button>().FirstOrDefault(control => control.Text.Replace("&", "") == button);
                    if (form != Program.main_window && answer != null)
                    {
                        timer.Dispose();
                        answer.PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static string[] TabTexts(string page_name)
        {
            return (Find<TabPage>(page_name).Parent as TabControl).TabPages.Cast<TabPage>().Select(page => page.Text).ToArray();
        }

        /// <summary>Brings the tab page forward, and the pages that hold it.</summary>
        public static void ShowTab(string page_name)
        {
            for (Control page = Find<TabPage>(page_name); page != null; page = page.Parent)
            {
                if (page is TabPage)
                {
                    (page.Parent as TabControl).SelectedTab = (TabPage)page;
                }
            }
            Pump(200);
        }

        public static T[] FindAll<T>(string name) where T : Control
        {
            return Program.main_window.Controls.Find(name, true).OfType<T>().ToArray();
        }

        /// <summary>The input that the saved keyboard and mouse bindings give the action.</summary>
        public static string SavedBinding(string action)
        {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.Load(Path.Combine(SettingsFolder, "gameplay_mousekb.xml"));
            return document.SelectSingleNode("//entry[action_name='" + action + "']//controller_input_name").InnerText;
        }

        public static string ReadSetting(string file, string element)
        {
            return ReadXml(Path.Combine(SettingsFolder, file), element);
        }

        public static string ReadXml(string file, string element)
        {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.Load(file);
            return document.SelectSingleNode("//" + element).InnerText;
        }
    }
}
