using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PelleVo;
using PelleVo.Loading;
using PelleVo.Profile;
using PelleVo.Utilities;
using System.Collections.Generic;
using System.Management;

namespace PelleVo
{
    class Program : System.Configuration.ApplicationSettingsBase
    {
        public static MainWindow main_window;
        public static LoadingScreen loading_screen;
        public static bool loaded;
        public static EventHandler<SaveArguments> OnSaveableObjectChanged;
        public static String game_profile_directory;

        public static CommandLineArguments command_line_arguments;

        [STAThread]
        static void Main(string[] args)
        {
            // sets working directory to the directory that the file is in
            String program_path = Application.ExecutablePath;
            // Strips the file name so relative paths resolve next to the executable. For example,
            // "C:\Games\SH\editor.exe" becomes "C:\Games\SH".
            Directory.SetCurrentDirectory(Path.GetDirectoryName(program_path));

            try
            {
                loaded = false;

                // The splash thread is created here but started only after the single-instance
                // check, so a second copy exits without showing it.
                System.Threading.Thread splash_thread = new System.Threading.Thread(ShowSplash);

                command_line_arguments = new CommandLineArguments(args);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                string process_name = Process.GetCurrentProcess().ProcessName;
                // Mono names every other copy after the runtime, the file of this process's main
                // module, so those that have loaded this exe are looked up too.
                Process[] processes = Process.GetProcessesByName(process_name).Concat(Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName))
                    .Where(process => process.Modules.Cast<ProcessModule>().Any(module => module.ModuleName == Path.GetFileName(program_path)))).ToArray();

                // If another copy of this exe is running, its window is brought forward and this
                // copy returns.
                foreach(Process p in processes)
                {
                    if(p.Id != Process.GetCurrentProcess().Id)
                    {
                        Win32.SwitchToThisWindow(p.MainWindowHandle, true);
                        return;
                    }
                }

                splash_thread.Start();
                Thread.Sleep(1000);

                // set the game profile directory

                game_profile_directory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                // just append
                game_profile_directory += @"/Tellaren/SH/";


                // so now we can start creating things
                main_window = new MainWindow();

                // game_profile_directory is set above and ends with a slash, because profile
                // and binding paths append names straight onto it.
                Managers.Initialise();

                if(main_window.Initialise())
                {
                    Translate.TranslateControls(main_window, "ui");
                    main_window.Show();
                    // Setting loaded ends the splash loop. Join then waits until the splash has
                    // hidden.
                    loaded = true;
                    splash_thread.Join();
                    splash_thread = null;

                    // force the window to draw onto the screen, else it stays hidden behind others
                    main_window.TopMost = true;
                    main_window.BringToFront();
                    main_window.Activate();
                    main_window.TopMost = false;

                    // This hand-run loop replaces Application.Run. Each pass pumps messages and
                    // raises Idle, and the 10 ms sleep limits it to about 100 passes a second.
                    while (!main_window.IsDisposed)
                    {
                        Application.DoEvents();
                        Application.RaiseIdle(new EventArgs());
                        Thread.Sleep(10);
                    }
                }

                Managers.Cleanup();
            }
            catch (Exception e)
            {
                // Any startup or loop exception lands here, and Managers.Cleanup is then skipped.
                MessageBox.Show(e.ToString());
            }
            finally
            {
                // Ends the splash loop also when the start failed, so that the process can exit.
                loaded = true;
            }
        }

        /// <summary>Shows the splash screen</summary>
        /// <remarks>direct3d can have issues if the splash screen is not created on the same thread</remarks>
        static void ShowSplash()
        {
            loading_screen = new LoadingScreen();
            // Polls the static flag set on the main thread, refreshing the splash every 10 ms.
            while (!loaded)
            {
                loading_screen.Update();
                loading_screen.Show();
                Thread.Sleep(10);
            }
            loading_screen.Hide();
            loading_screen = null;
        }              
    }
}
