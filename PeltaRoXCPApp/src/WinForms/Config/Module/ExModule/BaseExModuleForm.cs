/*
 * Base for extension-module configuration forms, plus a static table describing each supported
 * module type. ModuleTypeArr builds a 22-entry table once, optionally replacing each display name
 * and comment with OEM strings, and each entry lazily creates and caches its own form through
 * ThisForm. ShowForm matches a module's info string against the table comments, attaches the
 * module to that entry's form, docks the form into a panel, and then loads the module's
 * configuration bytes into the form's controls. The ConfigData override points the base-class
 * gather and load logic at the attached module's ConfigInfo.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    /// <summary>
    /// 所有 擴展模塊 配置窗口的 基類
    /// </summary>
    public class BaseExModuleForm : BaseModuleForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Built on the first read of ModuleTypeArr and kept afterwards; every form and lookup
        /// shares this one table.
        /// </summary>
        private static ExModuleTypeStruct[] _ModuleTypeArr;

        public BaseExModuleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes this class's own container; the base class disposes its separate private one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        
        //擴展模塊 數據
        public ExModuleTypeStruct ModuleType;
        /// <summary>
        /// Assigned by ShowForm before InitModuleDataToControl runs; its ConfigInfo is what
        /// ConfigData returns.
        /// </summary>
        public PLCModuleStruct ModuleData;
        /// <summary>
        /// A value type: the cached _form persists only when ThisForm is read directly on an array
        /// element such as ModuleTypeArr[i], because the getter then runs on the array slot itself;
        /// reading it on a copy, such as a local, a foreach variable or the rtn of GetExModuleType,
        /// caches the form on that copy only.
        /// </summary>
        public struct ExModuleTypeStruct
        {
            public PLCExModuleEnum Type;
            public string Name;
            public string Comment;
            public string UserSeeName;
            public string UserSeeComment;
            BaseExModuleForm _form;
            public BaseExModuleForm ThisForm
            {
                get
                {
                    // A new form is made on the first read or after the previous one was disposed;
                    // InitControl runs only then, so CfgArray and the combos are built once per
                    // form instance.
                    if (_form == null || _form.IsDisposed)
                    {
                        switch (Type)
                        {
                            case PLCExModuleEnum.XC_8AD: //模擬量輸入 擴展模塊
                                _form = new XC_8AD_Form();
                                break;
                            case PLCExModuleEnum.XC_8AD_B: //模擬量輸入 擴展模塊
                                _form = new XC_8AD_Form();
                                break;
                            // Several types share one form class, yet each table entry holds its
                            // own instance, so XC-4AD and XC-2DA get separate XC_4AD2DA_Form
                            // objects.
                            case PLCExModuleEnum.XC_4AD:
                            case PLCExModuleEnum.XC_2DA:
                            case PLCExModuleEnum.XC_4DA:
                            case PLCExModuleEnum.XC_4AD2DA:
                                _form = new XC_4AD2DA_Form();
                                break;
                            case PLCExModuleEnum.XC_4AD2DA_B_H:
                                _form = new XC_4AD2DA_B_H_Form();
                                break;
                            case PLCExModuleEnum.XC_4DA_B:
                                _form = new XC_4DA_B_Form();
                                break;
                            case PLCExModuleEnum.XC_3AD4PT2DA:
                                _form = new XC_3AD4PT2DA_Form();
                                break;
                            case PLCExModuleEnum.XC_6PT_P:
                            case PLCExModuleEnum.XC_6PT:
                            case PLCExModuleEnum.XC_6TC_P:
                            case PLCExModuleEnum.XC_6TC:
                                _form = new XC_6PT_6TC_Form();
                                break;
                            case PLCExModuleEnum.XC_6TCA_P:
                                _form = new XC_6TCA_P_Form();
                                break;
                            case PLCExModuleEnum.XC_2PT2AD2DA_P:
                                _form = new XC_2PT2AD2DA_P_Form();
                                break;
                            case PLCExModuleEnum.XC_WTM:
                                _form = new XC_WTM_Form();
                                break;
                            // These digital input and output modules all get a form that has
                            // nothing to configure.
                            case PLCExModuleEnum.XC_E16X:
                            case PLCExModuleEnum.XC_E16X16Y:
                            case PLCExModuleEnum.XC_E16Y:
                            case PLCExModuleEnum.XC_E32X:
                            case PLCExModuleEnum.XC_E32Y:
                            case PLCExModuleEnum.XC_E8X8Y:
                                _form = new XC_NullConfig_Form();
                                break;
                            // Any enum value not listed throws, so a new module type needs a case
                            // here as well as a table entry.
                            default:
                                throw new System.Exception("unknow Module Type");
                        }
                        _form.InitControl();
                    }
                    // Runs on every read, not only on creation, so the form always carries this
                    // entry's display strings and gets ShowLayout again.
                    _form.ModuleType = BaseExModuleForm.ModuleTypeArr[(int)Type];
                    _form.ShowLayout();
                    return _form;
                }
            }
        };//結束  ModuleTypeStruct結構體


        //可用的 擴展模塊 列表
        public static ExModuleTypeStruct[] ModuleTypeArr
        {
            get
            {
                if (_ModuleTypeArr == null)
                {
                    // ThisForm and ShowForm index this array by (int)Type, so slot i must hold the
                    // type whose integer value is i; slot 8 is filled last but still at its own
                    // index.
                    _ModuleTypeArr = new ExModuleTypeStruct[22];
                    _ModuleTypeArr[0].Type = PLCExModuleEnum.XC_4AD;
                    _ModuleTypeArr[0].Name = "XC-4AD";
                    // GetExModuleType compares these strings with a module's reported info after
                    // removing all spaces, so the padding does not matter but every other
                    // character does.
                    _ModuleTypeArr[0].Comment = "BD XC-4AD : 4AD (0-10V)          ";

                    _ModuleTypeArr[1].Type = PLCExModuleEnum.XC_8AD;
                    _ModuleTypeArr[1].Name = "XC-8AD";
                    _ModuleTypeArr[1].Comment = "BD XC-8AD : 8 channel AD (0-10V) ";

                    _ModuleTypeArr[2].Type = PLCExModuleEnum.XC_8AD_B;
                    _ModuleTypeArr[2].Name = "XC-8AD-B";
                    _ModuleTypeArr[2].Comment = "BD XC-nAD-B : 2 channel         ";

                    _ModuleTypeArr[3].Type = PLCExModuleEnum.XC_2DA;
                    _ModuleTypeArr[3].Name = "XC-2DA";
                    _ModuleTypeArr[3].Comment = "BD XC-2DA : 2 channel DA (0-10V) ";

                    _ModuleTypeArr[4].Type = PLCExModuleEnum.XC_4DA;
                    _ModuleTypeArr[4].Name = "XC-4DA";
                    _ModuleTypeArr[4].Comment = "BD XC-4DA : 4 channel DA (0-10V) ";

                    _ModuleTypeArr[5].Type = PLCExModuleEnum.XC_4DA_B;
                    _ModuleTypeArr[5].Name = "XC-4DA-B";
                    _ModuleTypeArr[5].Comment = "BD XC-4DA-B                   ";


                    _ModuleTypeArr[6].Type = PLCExModuleEnum.XC_3AD4PT2DA;
                    _ModuleTypeArr[6].Name = "XC-3AD4PT2DA";
                    _ModuleTypeArr[6].Comment = "BD XC-3AD4PT2DA : 3AD4PT/2DA     ";

                    _ModuleTypeArr[7].Type = PLCExModuleEnum.XC_4AD2DA;
                    _ModuleTypeArr[7].Name = "XC-4AD2DA";
                    _ModuleTypeArr[7].Comment = "BD XC-4AD2DA : 4AD/2DA (0-10V)   ";

                    _ModuleTypeArr[9].Type = PLCExModuleEnum.XC_6PT_P;
                    _ModuleTypeArr[9].Name = "XC-6PT-P";
                    _ModuleTypeArr[9].Comment = "BD XC-6PT-P : Range(-100~350)    ";

                    _ModuleTypeArr[10].Type = PLCExModuleEnum.XC_6PT;
                    _ModuleTypeArr[10].Name = "XC-6PT";
                    _ModuleTypeArr[10].Comment = "BD XC-6PT : Range(-100~350)      ";

                    _ModuleTypeArr[11].Type = PLCExModuleEnum.XC_6TC_P;
                    _ModuleTypeArr[11].Name = "XC-6TC-P";
                    _ModuleTypeArr[11].Comment = "BD XC-6TC-P : 6 channel          ";

                    _ModuleTypeArr[12].Type = PLCExModuleEnum.XC_6TC;
                    _ModuleTypeArr[12].Name = "XC-6TC";
                    _ModuleTypeArr[12].Comment = "BD XC-6TC : 6 channel            ";

                    _ModuleTypeArr[13].Type = PLCExModuleEnum.XC_6TCA_P;
                    _ModuleTypeArr[13].Name = "XC-6TCA-P";
                    _ModuleTypeArr[13].Comment = "BD XC-6TCA-P : 6 channel        ";

                    _ModuleTypeArr[14].Type = PLCExModuleEnum.XC_2PT2AD2DA_P;
                    _ModuleTypeArr[14].Name = "XC-2PT2AD2DA-P";
                    _ModuleTypeArr[14].Comment = "BD XC-2PT2AD2DA-P : 6 channel   ";


                    _ModuleTypeArr[15].Type = PLCExModuleEnum.XC_WTM;
                    _ModuleTypeArr[15].Name = "XC-WTM";
                    _ModuleTypeArr[15].Comment = "BD XC-WTM : 2 channel           ";


                    _ModuleTypeArr[16].Type = PLCExModuleEnum.XC_E16X;
                    _ModuleTypeArr[16].Name = "XC-E16X";
                    _ModuleTypeArr[16].Comment = " XC-E16X : 16 Inputs             ";

                    _ModuleTypeArr[17].Type = PLCExModuleEnum.XC_E16X16Y;
                    _ModuleTypeArr[17].Name = "XC-E16X16Y";
                    _ModuleTypeArr[17].Comment = " XC-E16X16Y : 16 In / 16 Out     ";

                    _ModuleTypeArr[18].Type = PLCExModuleEnum.XC_E16Y;
                    _ModuleTypeArr[18].Name = "XC-E16Y";
                    _ModuleTypeArr[18].Comment = " XC-E16Y : 16 Outputs            ";

                    _ModuleTypeArr[19].Type = PLCExModuleEnum.XC_E32X;
                    _ModuleTypeArr[19].Name = "XC-E32X";
                    _ModuleTypeArr[19].Comment = " XC-E32X : 32 Inputs             ";

                    _ModuleTypeArr[20].Type = PLCExModuleEnum.XC_E32Y;
                    _ModuleTypeArr[20].Name = "XC-E32Y";
                    _ModuleTypeArr[20].Comment = " XC-E32Y : 32 Outputs            ";

                    _ModuleTypeArr[21].Type = PLCExModuleEnum.XC_E8X8Y;
                    _ModuleTypeArr[21].Name = "XC-E8X8Y";
                    _ModuleTypeArr[21].Comment = " XC-E8X8Y : 8 Inputs / 8 Outputs ";

                    _ModuleTypeArr[8].Type = PLCExModuleEnum.XC_4AD2DA_B_H;
                    _ModuleTypeArr[8].Name = "XC-4AD2DA-B-H";
                    _ModuleTypeArr[8].Comment = "BD XC-4AD2DA-B-H";

                    // By default the displayed name and comment are the internal ones.
                    for (int i = 0; i < _ModuleTypeArr.Length; i++)
                    {
                        _ModuleTypeArr[i].UserSeeName = _ModuleTypeArr[i].Name;
                        _ModuleTypeArr[i].UserSeeComment = _ModuleTypeArr[i].Comment;
                    }
                    // With OEM strings present, sections ExModule1 to ExModule22 each give a Name
                    // and its replacement display text; an entry takes the first section whose
                    // Name equals its own, and keeps its defaults when none matches.
                    if (AppOem.Exist)
                    {
                        ExModuleTypeStruct[] strs = new ExModuleTypeStruct[_ModuleTypeArr.Length];
                        for (int i = 0; i < strs.Length; i++)
                        {
                            strs[i].Name = AppOem.GetString("ExModule" + (i + 1), "Name");
                            strs[i].UserSeeName = AppOem.GetString("ExModule" + (i + 1), "UserSeeName");
                            strs[i].UserSeeComment = AppOem.GetString("ExModule" + (i + 1), "UserSeeComment");
                        }
                        for (int i = 0; i < _ModuleTypeArr.Length; i++)
                        {
                            for (int j = 0; j < strs.Length; j++)
                            {
                                // Matching uses Name only, so Type and Comment, which the lookups
                                // rely on, are never changed by OEM strings.
                                if (_ModuleTypeArr[i].Name == strs[j].Name)
                                {
                                    _ModuleTypeArr[i].UserSeeName = strs[j].UserSeeName;
                                    _ModuleTypeArr[i].UserSeeComment = strs[j].UserSeeComment;
                                    break;
                                }
                            }



                        }
                    }

                }
                return _ModuleTypeArr;
            }
        }


        //初始化 combobox
        public static void InitModuleTypeComboBox(ComboBox Combo)
        {
            // Filling only an empty list lets the method be called repeatedly without duplicating
            // items; combo index i then corresponds to ModuleTypeArr[i].
            if (Combo.Items.Count == 0)
            {
                //擴展模塊 列表
                for (int i = 0; i < ModuleTypeArr.Length; i++)
                {
                    ItemStruct its;
                    its.Name = ModuleTypeArr[i].UserSeeName;
                    its.Value = ModuleTypeArr[i].UserSeeComment;
                    Combo.Items.Add(its);
                }
            }
        }

        /// <summary>
        /// Makes the base class gather into and load from the attached module's ConfigInfo, using
        /// whatever ModuleData holds at the time of each read.
        /// </summary>
        public override byte[] ConfigData
        {
            get
            {
                return ModuleData.ConfigInfo;
            }
        }


        public static void ShowForm(PLCModuleStruct module, Panel P)
        {
            ExModuleTypeStruct rtn;
            string tmpstr = module.GetModuleInfo();
            bool b = GetExModuleType(tmpstr, out rtn);
            // An unmatched module is only logged; no form is shown and the panel keeps its current
            // content.
            if (!b)
            {
                Utility.AddMsg("can't match module info : " + tmpstr);
                return;
            }
            ShowForm(rtn.Type, module, P);




            // Must follow the ShowForm call, which assigns ModuleData; the form is fetched through
            // the array because rtn is a copy, and reading ThisForm on it could create a form
            // other than the one just shown.
            ModuleTypeArr[(int)rtn.Type].ThisForm.InitModuleDataToControl();
        }
        //顯示當前窗口
        public static void ShowForm(PLCExModuleEnum mModuleType, PLCModuleStruct module, Panel P)
        {
            // Creates the form on first use; each read also refreshes ModuleType and calls
            // ShowLayout.
            BaseExModuleForm f = ModuleTypeArr[(int)mModuleType].ThisForm;
            f.ModuleData = module;
            // The info string is set from the internal Comment, not from the OEM display comment.
            f.ModuleData.SetInfoStr(ModuleTypeArr[(int)mModuleType].Comment);
            // Only direct children are checked, so a GroupBox nested inside another container
            // keeps its title.
            foreach (Control c in f.Controls)
            {
                if (c is GroupBox)
                    ((GroupBox)c).Text = f.ModuleType.UserSeeName;
            }

            // Every form already in the panel is hidden, f included when an earlier call docked
            // it, before f is docked.
            foreach (Control c in P.Controls)   //可能 有其他窗口已經開啟 需要先 關閉
            {
                if (c is Form)
                    c.Visible = false;
            }
            // The last argument is true whenever the panel does not fill its parent.
            Utility.FormDockToPanel(f, P, P.Dock != DockStyle.Fill);
        }

        /// <summary>
        /// 依靠 模塊 返回的 Comment 來查找 匹配的 擴展模塊 類型
        /// </summary>
        public static bool GetExModuleType(string Comment, out ExModuleTypeStruct rtn)
        {
            foreach (ExModuleTypeStruct its in BaseExModuleForm.ModuleTypeArr)
            {
                // Example: a module reporting "BD XC-4AD:4AD(0-10V)" matches slot 0, because both
                // strings reduce to "BDXC-4AD:4AD(0-10V)"; the first match in table order wins.
                if (its.Comment.Replace(" ", "") == Comment.Replace(" ", ""))
                {
                    rtn = its;
                    return true;
                }
            }
            // On no match, rtn is a default struct with null strings and Type at the enum's zero
            // value, so callers must check the return value before using it.
            rtn = new ExModuleTypeStruct();
            return false;
        }


    }
}
