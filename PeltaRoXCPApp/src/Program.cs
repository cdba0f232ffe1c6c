/*
 * Starts the desktop application: Main records the UI thread, initializes application and project
 * configuration and the language, then reads the command line before any window exists. StartFile
 * puts the file to open and an optional GUI mode from the arguments into shared static fields.
 * Main then shows the startup form at progress 0 and runs the main form's message loop until it
 * closes.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using System.Threading;
using System.IO;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp
{
    static class Program
    {
        /// <summary>
        /// Holds the managed thread ID of the STA thread that runs Main; it is set before any other
        /// startup step.
        /// </summary>
        public static int MainThreadID = 0;

        /// <summary>
        /// Keeps its default value unless an argument names a mode; a later mode keyword overrides
        /// an earlier one.
        /// </summary>
        public static MainForm.GUIEnableEnum GUIEnable;

        [STAThread]
        static void Main(string[] args)
        {
            MainThreadID = Thread.CurrentThread.ManagedThreadId;
            AppConfig.Init();
            XCPProject.Config.InitConfigStruct();
            MultiLanguage.SetNationFromRegedit();

            StartFile(args);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            StartupForm.GetInstance().Show();
            StartupForm.GetInstance().SetProgressVal(0);

            Application.Run(MainForm.GetInstance());
            
            
        }


        private static void StartFile(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                
                // The first existing file with an XCP or XCD extension, compared
                // case-insensitively, ends parsing, so keywords after it are ignored; e.g. args
                // {"OnlyUpload", "a.xcp", "TestMode"} leave OnlyUpload. An existing file with any
                // other extension only shows an error, and parsing goes on.
                if (File.Exists(args[i]))
                {
                    if (Path.GetExtension(args[i]).ToLower() == "." + Utility.ExtName_XCP
                        || Path.GetExtension(args[i]).ToLower() == "." + Utility.ExtName_XCD)
                    {
                        Utility.Path_StartFile = args[i];
                        return;
                    }
                    else
                    {
                        Utility.ShowErrMsg("Invalid extension name!\r\n" + args[i]);
                    }
                }
                else if (args[i]=="OnlyDownload")
                {
                    GUIEnable = MainForm.GUIEnableEnum.OnlyDownload;
                }
                else if (args[i] == "OnlyUpload")
                {
                    GUIEnable = MainForm.GUIEnableEnum.OnlyUpload;
                }
                else if (args[i] == "TestMode")
                {
                    GUIEnable = MainForm.GUIEnableEnum.TestMode;
                }
                else
                {
                    Utility.ShowErrMsg(args[i]);
                }
            }
            // Reached only when no argument was an accepted file, so the start path is set to
            // empty.
            Utility.Path_StartFile = "";
        }
    }
}
