/*
 * Shows one function block's source in a dockable editor with C# highlighting and keeps the
 * block's SourceCode equal to the editor text. The constructor takes the block. The load handler
 * fills the editor and sets its read-only state from the block's info. Each text change writes the
 * text back and may flag the project for saving. Key and double-click handlers block edits to the
 * protected header and the main function line and open the block info editor instead. Key-down and
 * key-up share KeyD, ImeChinese and undoSteps to roll back undo steps recorded during an
 * input-method composition.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PeltaRo.XCPApp.XCPLC.FuncB;
using WeifenLuo.WinFormsUI.Docking;
using Fireball.Syntax;
using Fireball.CodeEditor.SyntaxFiles;
using Fireball.Windows.Forms.CodeEditor;
using Fireball.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Properties;
using System.Drawing;


namespace PeltaRo.XCPApp.WinForms
{
    public class FuncBlockForm : DockContent
    {
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolBtnInfo;
        private ToolStripButton toolExport;
        private CodeEditorControl txtEditor;
        private SyntaxDocument syntaxDocument1;
        private ToolStripButton toolBtnCompile;
        /// <summary>
        /// The block being edited. It is assigned once in the constructor and read by every handler
        /// from load onwards.
        /// </summary>
        private FuncBlock _Module;

        /// <summary>
        /// Undo position captured when a composition starts. It stays -1 until the first ProcessKey
        /// key-down.
        /// </summary>
        private int undoSteps = -1;

        /// <summary>
        /// Shared by all instances. It supplies the prefix for the window and tab title.
        /// </summary>
        static MultiLanguage.LangFuncBlockFormStruct Lang = MultiLanguage.LangFuncBlockForm;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The compile button is wired to toolStripButton1_Click, and the
        /// editor's key, row and text events are wired to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuncBlockForm));
            LineMarginRender lineMarginRender1 = new LineMarginRender();
            this.toolStrip1 = new ToolStrip();
            this.toolBtnInfo = new ToolStripButton();
            this.toolExport = new ToolStripButton();
            this.toolBtnCompile = new ToolStripButton();
            this.txtEditor = new CodeEditorControl();
            this.syntaxDocument1 = new SyntaxDocument(this.components);
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AccessibleDescription = null;
            this.toolStrip1.AccessibleName = null;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackgroundImage = null;
            this.toolStrip1.Font = null;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolBtnInfo,
                this.toolExport,
                this.toolBtnCompile});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolBtnInfo
            // 
            this.toolBtnInfo.AccessibleDescription = null;
            this.toolBtnInfo.AccessibleName = null;
            resources.ApplyResources(this.toolBtnInfo, "toolBtnInfo");
            this.toolBtnInfo.BackgroundImage = null;
            this.toolBtnInfo.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolBtnInfo.Name = "toolBtnInfo";
            this.toolBtnInfo.Click += new EventHandler(this.toolBtnInfo_Click);
            // 
            // toolExport
            // 
            this.toolExport.AccessibleDescription = null;
            this.toolExport.AccessibleName = null;
            resources.ApplyResources(this.toolExport, "toolExport");
            this.toolExport.BackgroundImage = null;
            this.toolExport.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolExport.Name = "toolExport";
            this.toolExport.Click += new EventHandler(this.toolExport_Click);
            // 
            // toolBtnCompile
            // 
            this.toolBtnCompile.AccessibleDescription = null;
            this.toolBtnCompile.AccessibleName = null;
            resources.ApplyResources(this.toolBtnCompile, "toolBtnCompile");
            this.toolBtnCompile.BackgroundImage = null;
            this.toolBtnCompile.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolBtnCompile.Name = "toolBtnCompile";
            this.toolBtnCompile.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // txtEditor
            // 
            this.txtEditor.AccessibleDescription = null;
            this.txtEditor.AccessibleName = null;
            this.txtEditor.ActiveView = ActiveView.BottomRight;
            resources.ApplyResources(this.txtEditor, "txtEditor");
            this.txtEditor.AutoListPosition = null;
            this.txtEditor.AutoListSelectedText = "a123";
            this.txtEditor.AutoListVisible = false;
            this.txtEditor.BackgroundImage = null;
            this.txtEditor.CopyAsRTF = false;
            this.txtEditor.Document = this.syntaxDocument1;
            this.txtEditor.Font = null;
            this.txtEditor.HighLightActiveLine = true;
            this.txtEditor.InfoTipCount = 1;
            this.txtEditor.InfoTipPosition = null;
            this.txtEditor.InfoTipSelectedIndex = 1;
            this.txtEditor.InfoTipVisible = false;
            lineMarginRender1.Bounds = new Rectangle(0, 0, 19, 16);
            this.txtEditor.LineMarginRender = lineMarginRender1;
            this.txtEditor.LineNumberBackColor = Color.Transparent;
            this.txtEditor.LockCursorUpdate = false;
            this.txtEditor.Name = "txtEditor";
            this.txtEditor.Saved = false;
            this.txtEditor.ShowGutterMargin = false;
            this.txtEditor.ShowScopeIndicator = false;
            this.txtEditor.SmoothScroll = false;
            this.txtEditor.SplitView = false;
            this.txtEditor.SplitviewH = -4;
            this.txtEditor.SplitviewV = -4;
            this.txtEditor.TabGuideColor = Color.FromArgb(222, 219, 214);
            this.txtEditor.WhitespaceColor = SystemColors.ControlDark;
            this.txtEditor.RowDoubleClick += new RowMouseHandler(this.txtEditor_RowDoubleClick);
            this.txtEditor.MouseDoubleClick += new MouseEventHandler(this.txtEditor_MouseDoubleClick);
            this.txtEditor.KeyUp += new KeyEventHandler(this.txtEditor_KeyUp);
            this.txtEditor.KeyDown += new KeyEventHandler(this.txtEditor_KeyDown);
            this.txtEditor.TextChanged += new EventHandler(this.txtEditor_TextChanged);
            // 
            // syntaxDocument1
            // 
            this.syntaxDocument1.Lines = new string[] {
                ""};
            this.syntaxDocument1.MaxUndoBufferSize = 1000;
            this.syntaxDocument1.Modified = false;
            this.syntaxDocument1.UndoStep = 0;
            // 
            // FuncBlockForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.AppWorkspace;
            this.BackgroundImage = null;
            this.Controls.Add(this.txtEditor);
            this.Controls.Add(this.toolStrip1);
            this.Font = null;
            this.Name = "FuncBlockForm";
            this.ToolTipText = null;
            this.Load += new EventHandler(this.CodeModulesForm_Load);
            this.Activated += new EventHandler(this.FuncBlockForm_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FuncBlockForm_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public FuncBlockForm(FuncBlock mModule)
        {
            InitializeComponent();

            // The parser gets its C# language definition before the block is attached, so
            // highlighting is ready when the load handler fills the text.
            this.txtEditor.Document.Parser.Init(CodeEditorSyntaxLoader.GetLanguageFrom(SyntaxLanguage.CSharp));
            this._Module = mModule;

        }

        private void CodeModulesForm_Load(object sender, EventArgs e)
        {
            // With IsSerect set, the editor is hidden and compiling is disabled, but the source is
            // still loaded into the document below.
            this.txtEditor.ReadOnly = this._Module.Info.IsSerect;
            this.txtEditor.Visible = !_Module.Info.IsSerect;

            toolBtnCompile.Enabled = !_Module.Info.IsSerect;

            // A valid block is read-only even when it is not secret.
            if (_Module.Info.IsValid)
            {
                this.txtEditor.ReadOnly = true;
            }

            this.Text = Lang.FuncBlock + _Module.Info.FuncBlockName;
            this.TabText = this.Text;
            // SourceCode already equals this text, so the TextChanged handler does not flag the
            // project as needing a save.
            this.txtEditor.Document.Text = this._Module.SourceCode;

        }

        private void FuncBlockForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this._Module.SourceCode = this.txtEditor.Document.Text;
        }

        private void toolBtnInfo_Click(object sender, EventArgs e)
        {
            // The current editor text is stored first so the info editor works with it.
            _Module.SourceCode = this.txtEditor.Document.Text;
            // Opens the info editor in Edit mode for the block's current name.
            _Module.EditFuncBlockInfo(EditFuncBlockInfoForm.EditMode.Edit, _Module.Info.FuncBlockName);

        }

        public void SetText(string txt)
        {
            // Replaces the whole document. When this raises TextChanged, the new text is also
            // written into the block.
            this.txtEditor.Document.Text = txt;
        }

        private void txtEditor_TextChanged(object sender, EventArgs e)
        {
            // The guard covers text changes raised before the constructor assigns _Module.
            if (_Module != null)
            {
                // The project is flagged as needing a save only once, and only when the text
                // really differs.
                if (!XCPProject.IsNeedSave(PrjChangeEnum.CFuncB) && _Module.SourceCode != this.txtEditor.Document.Text)
                {
                    XCPProject.SetNeedSave_Backup(PrjChangeEnum.CFuncB, true);
                }

                _Module.SourceCode = this.txtEditor.Document.Text;
            }
        }

        private void txtEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifier and arrow keys are let through so the caret can still move over the
            // protected header.
            if (e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey &&
                e.KeyCode != Keys.Left && e.KeyCode != Keys.Right &&
                e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
            {
                // Edits that end inside the header, or that start on the line holding the main
                // function signature, are blocked and open the info editor instead.
                if (this.txtEditor.Selection.SelEnd < _Module.HeadLength)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    // Passing null for the event arguments works because toolBtnInfo_Click never
                    // reads them.
                    toolBtnInfo_Click(sender, null);
                }
                else if (this.txtEditor.Document.Lines[this.txtEditor.Selection.LogicalBounds.FirstRow].IndexOf(_Module.CreateMainFunc()) != -1)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    toolBtnInfo_Click(sender, null);
                }
            }

            // Runs even when the key was suppressed, so the IME state is tracked for every
            // key-down.
            ProcessIMEBug(true, e.KeyCode);
            
        }

        private void txtEditor_MouseDoubleClick(object sender, MouseEventArgs e) 
        {
            
        }

        private void txtEditor_RowDoubleClick(object sender, RowMouseEventArgs e)
        {
            // Unlike the key-down check, this uses the selection start, so a double-click that
            // begins inside the header opens the info editor.
            if (this.txtEditor.Selection.LogicalSelStart < _Module.HeadLength)
            {
                toolBtnInfo_Click(sender, null);
                return;
            }

            if (this.txtEditor.Document.Lines[this.txtEditor.Selection.LogicalBounds.FirstRow].IndexOf(_Module.CreateMainFunc()) != -1)
            {
                toolBtnInfo_Click(sender, null);
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            string ErrInfo;
            // The error text is added to the message list whatever the compile result was.
            CompileCode.CompileOneFuncB(_Module, true, out ErrInfo);
            Utility.AddMsg(ErrInfo);
        }

        /// <summary>
        /// KeyD keeps the last key-down code so key-up can tell whether a composition was running.
        /// ImeChinese records that undoSteps has been captured.
        /// </summary>
        private int KeyD;
        private bool ImeChinese;

        /// <summary>
        /// 处理针对CodeEditor的拼音输入法的问题
        /// </summary>
        private void ProcessIMEBug(bool Start, Keys KeyCode)
        {
            if (Start)
            {
                KeyD = (int)KeyCode;
                ImeChinese = false;

                // 229 is the value of Keys.ProcessKey, which is reported while the input method is
                // composing, so the undo position is recorded before the composed text lands.
                if (KeyD == 229)
                {
                    //当前输入法是拼音
                    if (!this.ImeChinese)
                    {
                        this.undoSteps = this.txtEditor.Document.UndoStep;

                        this.ImeChinese = true;

                        return;
                    }
                }
            }
            else
            {
                // Runs only on the key-up that ends a composition started by a ProcessKey
                // key-down.
                if (KeyD == 229 && KeyCode != Keys.ProcessKey)
                {
                    //拼音转换完毕
                    int iCount = (this.txtEditor.Document.UndoStep - this.undoSteps) / 2;

                    // Example: undoSteps 10 and UndoStep 14 at key-up give iCount (14-10)/2 = 2,
                    // so Undo runs twice. An odd difference rounds down, so 15 also gives 2.
                    for (int i = 0; i < iCount; i++)
                    {
                        this.txtEditor.Undo();
                    }


                    this.ImeChinese = false;
                }
            }
        }

        private void txtEditor_KeyUp(object sender, KeyEventArgs e)
        {
            ProcessIMEBug(false, e.KeyCode);
        }

        private void toolExport_Click(object sender, EventArgs e)
        {
            // The dialog gets the block itself and no name. It is modal, so this form waits until
            // it closes.
            EditFuncBlockInfoForm import = EditFuncBlockInfoForm.GetInstance(EditFuncBlockInfoForm.EditMode.Export, null, _Module);
            import.ShowDialog();
        }

        private void FuncBlockForm_Activated(object sender, EventArgs e)
        {
            // The project-wide active block is set on every activation, whichever PLC owns the
            // block.
            XCPProject.FuncBlocks.ActiveFuncBlock = this._Module;
            // The active PLC's selection is changed only when that PLC's list contains this block.
            if (XCPProject.ActivePLC != null && XCPProject.ActivePLC.FuncBlocks.FuncBlocks.IndexOf(this._Module) > -1)
            {
                XCPProject.ActivePLC.FuncBlocks.ActiveFuncBlock = this._Module;
            }
        }

        public TextBox GetPrintControl()
        {
            // A new TextBox is built on each call and is not added to this form, so it belongs to
            // the caller.
            TextBox txtPrint = new TextBox();
            
            // This uses the stored source, which TextChanged keeps equal to the editor text.
            txtPrint.Text = _Module.SourceCode;
            return txtPrint;
        }
    }
}
