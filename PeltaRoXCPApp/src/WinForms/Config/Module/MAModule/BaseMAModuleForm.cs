/*
 * Serves as the base for virtual-axis and analog module forms and holds the fixed list of module
 * types, whose index is the type number. CreateForm picks a form by the module's Type, attaches
 * the module, then calls InitControl before InitModuleDataToControl so the controls exist before
 * stored bytes are loaded into them. ConfigData returns the attached module's own ConfigInfo
 * array, not a copy.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms.Config.Module.MAModule
{
    /// <summary>
    /// 所有 虚拟轴与模拟量模块 配置窗口的 基類（配置页 ConfigMAModuleForm 中显示）
    /// </summary>
    public class BaseMAModuleForm : BaseModuleForm
    {
        private System.ComponentModel.IContainer components = null;
        private static MAModuleTypeStruct[] _ModuleTypeArr;

        public MAModuleTypeStruct ModuleType;
        public MAModuleList.MAModule ModuleData;

        public BaseMAModuleForm()
        {
            InitializeComponent();
        }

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

        public struct MAModuleTypeStruct
        {
            public short Type;
            public string Name;
        }

        public override byte[] ConfigData
        {
            get
            {
                return ModuleData.ConfigInfo;
            }
        }

        /// <summary>
        /// 可用的模块类型，序号即类型号
        /// </summary>
        public static MAModuleTypeStruct[] ModuleTypeArr
        {
            get
            {
                if (_ModuleTypeArr == null)
                {
                    string[] names = { "MA-4AD2DA", "MA-4DA", "MA-Axis" };
                    _ModuleTypeArr = new MAModuleTypeStruct[names.Length];
                    for (short i = 0; i < names.Length; i++)
                    {
                        // Types 0, 1 and 2 are MA-4AD2DA, MA-4DA and MA-Axis; MAModuleList stores
                        // type + 1 in the PLC, so these become 1, 2 and 3 there.
                        _ModuleTypeArr[i].Type = i;
                        _ModuleTypeArr[i].Name = names[i];
                    }
                }
                return _ModuleTypeArr;
            }
        }

        //初始化 combobox：第 i 项对应类型 i
        public static void InitModuleTypeComboBox(ComboBox Combo)
        {
            // Items are added only to an empty box, so a second call on the same box adds nothing.
            if (Combo.Items.Count == 0)
            {
                foreach (MAModuleTypeStruct t in ModuleTypeArr)
                {
                    ItemStruct its;
                    its.Name = t.Name;
                    its.Value = (int)t.Type;
                    Combo.Items.Add(its);
                }
            }
        }

        /// <summary>
        /// 建立模块的配置窗口，并把模块数据载入控件；虚拟轴等无配置项的模块用 MA_NoConfigForm
        /// </summary>
        public static BaseMAModuleForm CreateForm(MAModuleList.MAModule module)
        {
            BaseMAModuleForm f;
            switch (module.Type)
            {
                case 0:
                    f = new MA_4AD2DA_Form();
                    break;
                case 1:
                    f = new MA_4DA_Form();
                    break;
                // Type 2 (MA-Axis) and any type outside the table get MA_NoConfigForm.
                default:
                    f = new MA_NoConfigForm();
                    break;
            }
            // For a type outside the table, such as -1 read from a slot whose stored type byte is
            // 0, ModuleType keeps its default value.
            if (module.Type >= 0 && module.Type < ModuleTypeArr.Length)
            {
                f.ModuleType = ModuleTypeArr[module.Type];
            }
            f.ModuleData = module;
            f.InitControl();
            f.InitModuleDataToControl();
            return f;
        }
    }
}
