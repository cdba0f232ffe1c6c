using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;
using PeltaRo.XCPApp.XCPLC.FuncB;
using PeltaRo.XCPApp.XCPLC.SequenceBlock;
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>C function blocks, the C function library, config blocks and sequence blocks.</summary>
    [Collection("Program")]
    public class BlocksTests : IDisposable
    {
        private readonly ProgramFixture program;
        private readonly string file = Path.Combine(Path.GetTempPath(), "BlocksTests.xcp");

        public BlocksTests(ProgramFixture program) { this.program = program; }

        public void Dispose()
        {
            // Back to the program as at its start, with the default PLC.
            ProgramFixture.StartFile();
            XCPProject.BackupInfo.IsSuccessClose = true;
            XCPProject.BackupInfo.WriteToFile(false);
            program.Main.InitBeforeLoad();
            foreach (FuncBlock f in XCPProject.FuncBlocks.FuncBlocks.ToList()) f.CloseForm();
            XCPProject.FuncBlocks.FuncBlocks.Clear();
            File.Delete(file);
            Ui.Pump(200);
        }

        private static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        private static void Set(Form f, string box, string text) { Get<Control>(f, box).Text = text; }

        /// <summary>
        /// Runs the call; each dialog it shows, one after the other (nested ones too), is handed to
        /// the next step and then closed with OK unless the step closed it.
        /// </summary>
        private static void Dialogs(Action call, params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            HashSet<Form> busy = new HashSet<Form>();
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && !busy.Contains(x));
                if (f == null || queue.Count == 0) return;
                busy.Add(f);
                Action<Form> step = queue.Dequeue();
                // Run from the message loop, so that the dialogs it opens are seen by later ticks.
                f.BeginInvoke((Action)(() =>
                {
                    step(f);
                    if (f.Visible) f.DialogResult = DialogResult.OK;
                    busy.Remove(f);
                }));
            };
            t.Start();
            try { call(); } finally { t.Stop(); }
            Assert.Empty(queue);
        }

        private static void TreeMenu(PLC plc, TreeNodeEnum type, string item, int child = -1)
        {
            PrjTreeForm tree = PrjTreeForm.GetInstance(false);
            MethodInfo get = typeof(PrjTreeForm).GetMethod("GetTreeNode", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(PLC), typeof(TreeNodeEnum) }, null);
            TreeNode node = (TreeNode)get.Invoke(tree, new object[] { plc, type });
            if (child >= 0) node = node.Nodes[child];
            typeof(PrjTreeForm).GetMethod("InitMnuTreeV", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { node, plc });
            Get<ContextMenuStrip>(tree, "MnuTreeV").Items.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
            Ui.Pump(200);
        }

        private PLC Reopen()
        {
            Assert.True(XCPProject.Save(file, SaveModeEnum.SourceCode, false, false));
            Assert.True(XCPProject.Open(file, false));
            Ui.Pump(300);
            return XCPProject.ActivePLC;
        }

        private static string Lf(string s) { return s.Replace("\r\n", "\n"); }

        [Fact]
        public void FunctionBlockMadeInTheTreeIsEditedInItsEditorUsedInTheLadderAndComesBackWithTheProject()
        {
            PLC plc = XCPProject.ActivePLC;
            Dialogs(() => TreeMenu(plc, TreeNodeEnum.FuncBlockList, MultiLanguage.LangPrjTreeForm.AddNewFuncB),
                f => { Set(f, "txtName", "add1"); Set(f, "txtComment", "adds one"); });
            FuncBlock fb = Assert.Single(plc.FuncBlocks.FuncBlocks);
            Assert.Equal("ADD1", fb.Info.FuncBlockName);
            Assert.Same(fb, XCPProject.FuncBlocks.GetFuncBlock("ADD1"));

            fb.ShowForm();
            Ui.Pump(300);
            TextBox editor = Get<TextBox>(fb.FuncBlockFrm, "txtEditor");
            editor.Focus();
            editor.Select(fb.SourceCode.IndexOf('{') + 1, 0);
            Ui.Type("W[0]++;");
            Assert.Contains("void ADD1( WORD W , BIT B )\n{W[0]++;", Lf(fb.SourceCode));
            // A key in the protected header opens the block's information instead.
            editor.Select(10, 0);
            Dialogs(() => Ui.Type("x"), f => Set(f, "txtVersion", "2.0"));
            Assert.DoesNotContain("x", fb.SourceCode.Substring(0, fb.HeadLength));
            Assert.Contains("Version:            2.0\n", Lf(fb.SourceCode));
            Assert.Contains("{W[0]++;", fb.SourceCode);

            plc.thisLadFrm.EditOneInst("ADD1 D0 M0", 0, 0);
            Assert.True(plc.XCLad[0, 0].IsCFuncNode(plc));
            string source = fb.SourceCode;

            plc = Reopen();
            fb = Assert.Single(plc.FuncBlocks.FuncBlocks);
            Assert.Equal(Lf(source), Lf(fb.SourceCode));
            Assert.Equal("adds one", fb.Info.Comment);
            Assert.True(plc.XCLad[0, 0].IsCFuncNode(plc));
            Assert.Equal("ADD1\tD0\tM0", plc.XCLad[0, 0].GetStrInstList());
        }
    }
}
