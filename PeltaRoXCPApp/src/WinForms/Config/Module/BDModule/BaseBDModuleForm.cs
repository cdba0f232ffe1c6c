/*
 * Serves as the base for board configuration forms and as the registry of board types, built once
 * as a table that maps each board name to a BDConfigEnum value and a description. GetBDModuleType
 * matches a description reported by a board against that table. CreateForm builds the matching
 * form, sets its ModuleType and calls InitControl. ConfigData returns the ConfigInfo array of
 * ModuleData, so ModuleData must be assigned before it is read.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    /// <summary>
    /// 所有 BD板 配置窗口的 基類（板卡配置页 ConfigBDForm 中显示）
    /// </summary>
    public class BaseBDModuleForm : BaseModuleForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Built on the first read of ModuleTypeArr and shared by every form; OEM display texts are
        /// read only at that moment.
        /// </summary>
        private static BDModuleTypeStruct[] _ModuleTypeArr;

        //BD板 数据
        public BDModuleTypeStruct ModuleType;
        public PLCModuleStruct ModuleData;

        public BaseBDModuleForm()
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

        public struct BDModuleTypeStruct
        {
            public BDConfigEnum Type;
            public string Name;
            public string Comment;
            public string UserSeeName;
            public string UserSeeComment;
        }

        public override byte[] ConfigData
        {
            get
            {
                return ModuleData.ConfigInfo;
            }
        }

        /// <summary>
        /// 可用的 BD板 列表（不含"无"和串口）。Comment 是板卡信息区的描述，用于识别板卡类型。
        /// </summary>
        public static BDModuleTypeStruct[] ModuleTypeArr
        {
            get
            {
                if (_ModuleTypeArr == null)
                {
                    string[] names = { "2AD2PT(P)", "2AD2PT1DA(P)", "2TC(P)", "4AD(P)(XC)", "4AD(P)(XP)", "2AD2DA(P)", "SD", "WT",
                        "XP 3AD3PT(P)", "XP 3AD2DA(P)", "XP 3PT(P)", "XP 3TC(P)", "XP SD" };
                    _ModuleTypeArr = new BDModuleTypeStruct[names.Length];
                    for (int i = 0; i < names.Length; i++)
                    {
                        // Types are assigned by position; CreateForm reverses this with Type -
                        // BD_2AD2PT_P as the index, so the order of names has to follow the order
                        // of the enum members.
                        _ModuleTypeArr[i].Type = BDConfigEnum.BD_2AD2PT_P + i;
                        _ModuleTypeArr[i].Name = names[i];
                        // For example "XP 3PT(P)" gets the description "BD XP 3PT(P)", which is
                        // what GetBDModuleType compares board descriptions against.
                        _ModuleTypeArr[i].Comment = "BD " + names[i];
                        _ModuleTypeArr[i].UserSeeName = names[i];
                        _ModuleTypeArr[i].UserSeeComment = _ModuleTypeArr[i].Comment;
                        // OEM 节 "BDModule1".."BDModule13" 按 Name 覆盖显示文本
                        for (int j = 1; AppOem.Exist && j <= names.Length; j++)
                        {
                            // Sections BDModule1 to BDModule13 are searched in order and the first
                            // whose Name equals this type's name supplies both display texts; when
                            // AppOem.Exist is false the loop does not run and the defaults stay.
                            if (AppOem.GetString("BDModule" + j, "Name") == names[i])
                            {
                                _ModuleTypeArr[i].UserSeeName = AppOem.GetString("BDModule" + j, "UserSeeName");
                                _ModuleTypeArr[i].UserSeeComment = AppOem.GetString("BDModule" + j, "UserSeeComment");
                                break;
                            }
                        }
                    }
                }
                return _ModuleTypeArr;
            }
        }

        /// <summary>
        /// 依靠 板卡 返回的描述来查找 匹配的 BD板 类型（忽略空格）
        /// </summary>
        public static bool GetBDModuleType(string Comment, out BDModuleTypeStruct rtn)
        {
            foreach (BDModuleTypeStruct its in ModuleTypeArr)
            {
                // Spaces are removed on both sides, so a board reporting "BD XP3PT(P)" still
                // matches "BD XP 3PT(P)"; otherwise the comparison is exact and case-sensitive.
                if (its.Comment.Replace(" ", "") == Comment.Replace(" ", ""))
                {
                    rtn = its;
                    return true;
                }
            }
            // With no match, rtn is an empty struct whose strings are null and whose Type is the
            // enum's zero value.
            rtn = new BDModuleTypeStruct();
            return false;
        }

        /// <summary>
        /// 建立该类型板卡的配置窗口；没有可配置项的板卡返回 null
        /// </summary>
        public static BaseBDModuleForm CreateForm(BDConfigEnum Type)
        {
            BaseBDModuleForm f;
            switch (Type)
            {
                case BDConfigEnum.BD_2AD2PT1DA_P:
                    f = new BD_2AD2PT1DA_P_Form();
                    break;
                case BDConfigEnum.BD_2TC_P:
                    f = new BD_2TC_P_Form();
                    break;
                case BDConfigEnum.BD_4AD_P_XC:
                    f = new BD_4AD_P_XC_Form();
                    break;
                case BDConfigEnum.BD_4AD_P_XP:
                    f = new BD_4AD_P_XP_Form();
                    break;
                case BDConfigEnum.BD_2AD2DA_P:
                    f = new BD_2AD2DA_P_Form();
                    break;
                case BDConfigEnum.XP_3AD3PT_P_BD2:
                    f = new XP_3AD3PT_P_BD2_Form();
                    break;
                case BDConfigEnum.XP_3AD2DA_P_BD2:
                    f = new XP_3AD2DA_P_BD2_Form();
                    break;
                case BDConfigEnum.XP_3PT_P_BD2:
                    f = new XP_3PT_P_BD2_Form();
                    break;
                // Any other type returns null before ModuleType is set or InitControl is called.
                default:
                    return null;
            }
            // ModuleType is assigned before InitControl runs; ModuleData is left for the caller to
            // set.
            f.ModuleType = ModuleTypeArr[Type - BDConfigEnum.BD_2AD2PT_P];
            f.InitControl();
            return f;
        }
    }
}
