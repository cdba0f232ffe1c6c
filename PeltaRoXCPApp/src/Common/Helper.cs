/*
 * Builds the Help menu from the files found under the current language's Help folder beneath the
 * program's startup path, and opens the chosen file when a menu item or the toolbar button is
 * clicked. The file list is gathered on first use and kept, and the menu is built at most once.
 * Each item carries its HelpFile in Tag, and toolMnuHelp_Click reads it back and runs it, or shows
 * a message when the Tag is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Diagnostics;
using System.IO;

using PeltaRo.XCPApp.XCPLC;

using static PeltaRo.XCPApp.Common.MultiLanguage;

namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// 在线帮助类
    /// </summary>
    class Helper
    {

        /// <summary>
        /// 在线帮助是否被创建
        /// </summary>
        private static bool _IsCreateHelpMenu;

        /// <summary>
        /// Filled on first access to Files and never rebuilt, so a later change of
        /// MultiLanguage.Nation does not change the list.
        /// </summary>
        private static List<HelpFile> _Files;

        private static List<HelpFile> Files
        {
            get
            {
                if (_Files == null)
                {
                    _Files = new List<HelpFile>();
                    List<String> fs = new List<string>();
                    Utility.GetAllFiles(new String[] { Application.StartupPath + "\\" + MultiLanguage.Nation + "\\Help\\" }, fs, "*");
                    HelpFile f;
                    foreach (String file in fs)
                    {
                        // The comparison is exact and case-sensitive: ".scc" is skipped but ".SCC"
                        // is not.
                        if (Path.GetExtension(file).Equals(".scc")) { continue; }
                        // f is a struct that gets both fields set again before each Add, and Add
                        // stores a copy, so every entry is separate.
                        f.Name = Path.GetFileNameWithoutExtension(file);
                        f.Path = file;
                        _Files.Add(f);
                    }
                }
                return _Files;
            }
        }

        /// <summary>
        /// 根据目录创建在线帮助菜单栏
        /// </summary>
        public static void CreateMenu(ToolStripMenuItem Menu, ToolStripButton Button)
        {
            // A second call returns at once, which keeps items from being added twice.
            if (_IsCreateHelpMenu) { return; }

            // Inserting at index i places the help items, in list order, before anything already
            // in the menu.
            for (int i = 0; i < Files.Count; i++)
            {
                ToolStripMenuItem toolMnuHelp = new ToolStripMenuItem(Files[i].Name, null, toolMnuHelp_Click);
                // Only the first file gets the F1 shortcut and the toolbar button, whose Tag
                // points to that same file.
                if (i == 0)
                {
                    toolMnuHelp.Image = XCPApp.Properties.Resources.help16;
                    toolMnuHelp.ShortcutKeys = Keys.F1;
                    toolMnuHelp.ShortcutKeyDisplayString = "F1";

                    Button.Click += new EventHandler(toolMnuHelp_Click);
                    Button.Tag = Files[i];
                }
                toolMnuHelp.Tag = Files[i];
                Menu.DropDownItems.Insert(i, toolMnuHelp);
            }
            if (Files.Count > 0)
            {
                // Count - 1 puts the separator before the menu's last item: with two existing
                // items and three help files, Count is 5 and the separator goes in at 4, ahead of
                // the last original item.
                Menu.DropDownItems.Insert(Menu.DropDownItems.Count - 1, new ToolStripSeparator());
            }
            else
            {
                // With no help files, this single item has no Tag, so clicking it shows the
                // not-found message. The toolbar button is not wired in this case.
                ToolStripMenuItem toolMnuHelp = new ToolStripMenuItem(Menu.Text, null, toolMnuHelp_Click);
                toolMnuHelp.Image = XCPApp.Properties.Resources.help16;
                toolMnuHelp.ShortcutKeys = Keys.F1;
                toolMnuHelp.ShortcutKeyDisplayString = "F1";
                Menu.DropDownItems.Insert(0, toolMnuHelp);
            }

            _IsCreateHelpMenu = true;
        }

        private struct HelpFile
        {
            public String Name;
            public String Path;
            /// <summary>
            /// Any failure to start the viewer, such as a missing file or no handler for its type,
            /// is shown as an error message instead of being thrown.
            /// </summary>
            public void Run()
            {
                try
                {
                    // Mono opens no document itself: on Unix the desktop's opener is asked, with a
                    // Unix path.
                    if (Environment.OSVersion.Platform == PlatformID.Unix) { Process.Start("xdg-open", "\"" + Path.Replace('\\', '/') + "\""); }
                    else { Process.Start(Path); }
                }
                catch (Exception ex)
                {
                    Utility.ShowErrMsg(ex.Message);
                }
            }
        }


        /// <summary>
        /// Shared by menu items and the toolbar button. Any other sender, or a null Tag, leads to
        /// the not-found message; otherwise the Tag is unboxed as a HelpFile and run.
        /// </summary>
        public static void toolMnuHelp_Click(object sender, EventArgs e)
        {
            object tag;
            if (sender is ToolStripMenuItem)
            {
                tag = ((ToolStripMenuItem)sender).Tag;
            }
            else if (sender is ToolStripButton)
            {
                tag = ((ToolStripButton)sender).Tag;
            }
            else
            {
                tag = null;
            }
            if (tag == null)
            {
                Utility.ShowInfoMsg(LangCommon.HelpNotExist);//帮助文件不存在
            }
            else
            {
                ((HelpFile)tag).Run();
            }
        }

    }
}
