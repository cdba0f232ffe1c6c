/*
 * Decides which ladder instructions have an extra parameter configuration, opens the matching
 * modal dialog for them, and sets up their extra operand data. A dialog is chosen from the
 * operator string alone. The operand data layout is chosen from the operator together with the
 * operand-type string from GetInstOpdType: InstCfgDataDictArr maps each known pair to a
 * ConfigIndexEnum value. ConfigIndex does that lookup, and IsNeedConfig (for OUT), InitConfigData
 * and IsSameConfigData build on it. All members are static, and the table is the only shared
 * state.
 */
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 带配置的指令管理
    /// </summary>
    class InstructionConfig
    {
        /// <summary>
        /// Operator names compared with LadNodeExtendData.Operator and LadNode.Operator. In Show, a
        /// D-prefixed name opens the same dialog mode as its plain name, while InitConfigData can
        /// give the two different operand layouts.
        /// </summary>
        public const string PID = "PID";
        public const string PLSF = "PLSF";
        public const string DPLSF = "DPLSF";
        public const string PLSY = "PLSY";
        public const string DPLSY = "DPLSY";
        public const string PLSR = "PLSR";
        public const string DPLSR = "DPLSR";
        public const string PLSA = "PLSA";
        public const string DPLSA = "DPLSA";
        public const string PWM = "PWM";
        public const string DPWM = "DPWM";

        /// <summary>
        /// Holds "OUT", so the HSC24 cases match nodes whose operator is OUT. IsNeedConfig narrows
        /// these to the ones whose operand type appears in InstCfgDataDictArr.
        /// </summary>
        public const string HSC24 = "OUT";
        public const string DSPLSR = "DSPLSR";
        public const string DSPLSA = "DSPLSA";
        public const string PTO = "PTO";
        public const string PTOA = "PTOA";

        /// <summary>
        /// Reads the instruction text of the cell at RowIndex, ColIndex and passes it to the string
        /// overload; whether a dialog was opened is discarded.
        /// </summary>
        public static void Show(Lad mLad, int RowIndex, int ColIndex)
        {
            Show(mLad[RowIndex, ColIndex].GetStrInstList(),
                mLad, RowIndex, ColIndex);
        }

        /// <summary>
        /// Returns true only after a configuration dialog has been shown and closed. It returns
        /// false without showing anything when the row's head-node config locks ColIndex or the
        /// operator has no dialog. The dialogs are modal, so the call blocks until the user closes
        /// them, and true does not say whether anything was changed.
        /// </summary>
        public static bool Show(string InstStr, Lad mLad, int RowIndex, int ColIndex)
        {
            // A temporary extend-data object, used only so that its Operator can be read for the
            // switch below.
            LadNodeExtendData tmpExtendData = new LadNodeExtendData();
                tmpExtendData.InstStr = InstStr;

            // The lock is checked before the switch, so a locked column yields false even for a
            // configurable operator.
            if (mLad.thisPLC.thisLadFrm.LadExp.GetHeadNode(RowIndex).
                Config.IsLock(ColIndex))
            {
                return false;
            }

            switch (tmpExtendData.Operator)
            {
                case PID:
                    PIDConfigForm tmpPIDCfgForm = 
                        PIDConfigForm.GetInstance(InstStr, mLad, RowIndex, ColIndex);
                    tmpPIDCfgForm.ShowDialog();
                    break;
                // Every pulse-type instruction shares PLSRConfigForm, with ConfigPLSREnum picking
                // the mode. For example, both PLSY and DPLSY open mode PLSY, and the form still
                // receives the full InstStr.
                case PLSF:
                case DPLSF:
                    PLSRConfigForm tmpPLSFCfgForm =
                        PLSRConfigForm.GetInstance(
                            PLSRConfigForm.ConfigPLSREnum.PLSF, InstStr, mLad, RowIndex, ColIndex);
                    tmpPLSFCfgForm.ShowDialog();
                    break;
                case PLSY:
                case DPLSY:
                    PLSRConfigForm tmpPLSYCfgForm =
                        PLSRConfigForm.GetInstance(
                            PLSRConfigForm.ConfigPLSREnum.PLSY, InstStr, mLad, RowIndex, ColIndex);
                    tmpPLSYCfgForm.ShowDialog();
                    break;
                case PLSR:
                case DPLSR:
                    PLSRConfigForm tmpPLSRCfgForm =
                        PLSRConfigForm.GetInstance(
                            PLSRConfigForm.ConfigPLSREnum.PLSR, InstStr, mLad, RowIndex, ColIndex);
                    tmpPLSRCfgForm.ShowDialog();
                    break;
                case PLSA:
                case DPLSA:
                    PLSRConfigForm tmpPLSACfgForm =
                        PLSRConfigForm.GetInstance(
                            PLSRConfigForm.ConfigPLSREnum.PLSA, InstStr, mLad, RowIndex, ColIndex);
                    tmpPLSACfgForm.ShowDialog();
                    break;
                case PWM:
                case DPWM:
                    PLSRConfigForm tmpPWMCfgForm =
                        PLSRConfigForm.GetInstance(
                            PLSRConfigForm.ConfigPLSREnum.PWM, InstStr, mLad, RowIndex, ColIndex);
                    tmpPWMCfgForm.ShowDialog();
                    break;
                // Reached for any OUT instruction, with no operand-type check like the one in
                // IsNeedConfig.
                case HSC24:
                    HighSpeedCount24Form tmpForm = 
                        HighSpeedCount24Form.GetInstance(InstStr, mLad, RowIndex, ColIndex);
                    tmpForm.ShowDialog();
                    break;
                case PTO:
                case PTOA:
                    NewPulseForm tmpNPF =
                        NewPulseForm.GetInstance(InstStr, mLad, RowIndex, ColIndex);
                    tmpNPF.ShowDialog();
                    break;
                // Any operator not listed above opens nothing and reports false.
                default:
                    return false;
            }
        
            return true;
        }

        /// <summary>
        /// Tells the caller whether mNode offers a parameter configuration entry. If it does, the
        /// text is built as the operator, a space, then the localized InstParamsConfig string, e.g.
        /// "PLSY " followed by that text. rtnStr stays empty whenever the result is false.
        /// </summary>
        public static bool IsNeedConfig(
            LadNode mNode, out string rtnStr)
        {
            rtnStr = "";

            // An OUT node only counts when its instruction text maps to a table entry, which for
            // OUT means operand type "111"; any other OUT returns false here.
            if (mNode.Operator == HSC24
                && ConfigIndex(mNode.GetStrInstList()) == ConfigIndexEnum.NoExist)
            {
                return false;
            }

            switch (mNode.Operator)
            {                
                case HSC24:
                case PID:
                case PLSF:
                case DPLSF:
                case PLSY:
                case DPLSY:
                case PLSR:
                case DPLSR:
                case PLSA:
                case DPLSA:
                case PWM:
                case DPWM:
                case PTO:
                case PTOA:
                    rtnStr = mNode.Operator
                        + " " + MultiLanguage.LangInstructionConfig.InstParamsConfig;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Resets the operand extension list of Data to the layout its ConfigIndex calls for and
        /// returns true. When the instruction has no table entry, it returns false and leaves the
        /// list untouched.
        /// </summary>
        public static bool InitConfigData(LadNodeExtendData Data)
        {
            // Data must actually be an InstDataZone, and this cast runs before the lookup, so it
            // applies even when the method then returns false.
            InstDataZone tmpDataZone = (InstDataZone)Data;
            switch (ConfigIndex(Data))
            {
                case ConfigIndexEnum.PID:

                    // Each case clears the list before adding entries, so calling the method again
                    // replaces the layout instead of appending to it.
                    tmpDataZone.OpdExtendDataArr.Clear();
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(2, 44, 0));

                    // PID also gets its default parameter values written into the zone, after its
                    // single entry is added.
                    PIDConfigForm.PIDInstDataZone.InitDefaultValue(tmpDataZone);
                    break;
                case ConfigIndexEnum.PLSY:

                    tmpDataZone.OpdExtendDataArr.Clear();
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(0, 1, 0));
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(1, 1, 0));
                    break;
                // Compared with PLSY, each entry's middle argument doubles from 1 to 2; the same
                // 1-to-2 pattern separates PLSR_Single from DPLSR_Single.
                case ConfigIndexEnum.DPLSY:

                    tmpDataZone.OpdExtendDataArr.Clear();
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(0, 2, 0));
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(1, 2, 0));
                    break;
                case ConfigIndexEnum.PLSR_Single:

                    tmpDataZone.OpdExtendDataArr.Clear();
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(0, 1, 0));
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(1, 1, 0));
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(2, 1, 0));
                    break;
                // Example: PLSR with operand type "110" or "1100" resolves to PLSR_Multi and gets
                // two entries, (0, 2, 0) and (1, 1, 0). PLSA with the same types reaches this case
                // too.
                case ConfigIndexEnum.PLSR_Multi:
                case ConfigIndexEnum.PLSA_Multi:

                    tmpDataZone.OpdExtendDataArr.Clear();
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(0, 2, 0));
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(1, 1, 0));
                    break;
                case ConfigIndexEnum.DPLSR_Single:
                case ConfigIndexEnum.DSPLSR_Single:
                case ConfigIndexEnum.DSPLSA_Single:
                    
                    tmpDataZone.OpdExtendDataArr.Clear();
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(0, 2, 0));
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(1, 2, 0));
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(2, 1, 0));
                    break;
                case ConfigIndexEnum.DPLSR_Multi:
                case ConfigIndexEnum.DPLSA_Multi:
                case ConfigIndexEnum.DSPLSR_Multi:
                case ConfigIndexEnum.DSPLSA_Multi:

                    tmpDataZone.OpdExtendDataArr.Clear();
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(0, 4, 0));
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(1, 1, 0));
                    break;
                // Unlike the other layouts, this one starts at first argument 1 rather than 0.
                case ConfigIndexEnum.HighSpeedCount24:

                    tmpDataZone.OpdExtendDataArr.Clear();
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(1, 2, 0));
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(2, 2, 0));
                    break;
                // Every pulse-train index gets the same single entry, (0, 22, 0).
                case ConfigIndexEnum.PTO:
                case ConfigIndexEnum.PTO_Signal:
                case ConfigIndexEnum.PTO_Direct:
                case ConfigIndexEnum.PTOA:
                case ConfigIndexEnum.PTOA_Direct:

                    tmpDataZone.OpdExtendDataArr.Clear();
                    tmpDataZone.OpdExtendDataArr.Add(new LadNodeOpdExpandData(0, 22, 0));
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// One row of the lookup table: an operator name, an operand-type string in the form
        /// GetInstOpdType returns, and the index the pair resolves to.
        /// </summary>
        private struct InstCfgDataDictItem
        {
            public string InstName;
            public string InstOpdType;
            public ConfigIndexEnum DataIndex;
            public InstCfgDataDictItem(
                string mInstName, string mInstOpdType, ConfigIndexEnum mDataIndex)
            {
                this.InstName = mInstName;
                this.InstOpdType = mInstOpdType;
                this.DataIndex = mDataIndex;
            }
        }

        /// <summary>
        /// Lookup table for ConfigIndex. An instruction is recognised only when both its operator
        /// and its operand-type string equal those of a row. For example, PLSR with "1110" gives
        /// PLSR_Single, while PLSR with "110" gives PLSR_Multi. Rows are scanned in order and the
        /// first match wins.
        /// </summary>
        private static InstCfgDataDictItem[] InstCfgDataDictArr
            = new InstCfgDataDictItem[]
                {
                    new InstCfgDataDictItem(PID, "1110", ConfigIndexEnum.PID),
                    new InstCfgDataDictItem(PID, "1111", ConfigIndexEnum.PID),

                    new InstCfgDataDictItem(PLSY, "110", ConfigIndexEnum.PLSY),
                    new InstCfgDataDictItem(DPLSY, "110", ConfigIndexEnum.DPLSY),

                    new InstCfgDataDictItem(PLSR, "1110", ConfigIndexEnum.PLSR_Single),
                    new InstCfgDataDictItem(DPLSR, "1110", ConfigIndexEnum.DPLSR_Single),
                    new InstCfgDataDictItem(PLSR, "110", ConfigIndexEnum.PLSR_Multi),
                    new InstCfgDataDictItem(DPLSR, "110", ConfigIndexEnum.DPLSR_Multi),
                    new InstCfgDataDictItem(PLSR, "1100", ConfigIndexEnum.PLSR_Multi),
                    new InstCfgDataDictItem(DPLSR, "1100", ConfigIndexEnum.DPLSR_Multi),

                    new InstCfgDataDictItem(HSC24, "111", ConfigIndexEnum.HighSpeedCount24),

                    new InstCfgDataDictItem(PLSA, "110", ConfigIndexEnum.PLSA_Multi),
                    new InstCfgDataDictItem(DPLSA, "110", ConfigIndexEnum.DPLSA_Multi),
                    new InstCfgDataDictItem(PLSA, "1100", ConfigIndexEnum.PLSA_Multi),
                    new InstCfgDataDictItem(DPLSA, "1100", ConfigIndexEnum.DPLSA_Multi),

                    new InstCfgDataDictItem(DSPLSR, "1110", ConfigIndexEnum.DSPLSR_Single),
                    new InstCfgDataDictItem(DSPLSR, "110", ConfigIndexEnum.DSPLSR_Multi),
                    new InstCfgDataDictItem(DSPLSR, "1100", ConfigIndexEnum.DSPLSR_Multi),
                    new InstCfgDataDictItem(DSPLSA, "1110", ConfigIndexEnum.DSPLSA_Single),
                    new InstCfgDataDictItem(DSPLSA, "110", ConfigIndexEnum.DSPLSA_Multi),
                    new InstCfgDataDictItem(DSPLSA, "1100", ConfigIndexEnum.DSPLSA_Multi),

                    new InstCfgDataDictItem(PTO, "10", ConfigIndexEnum.PTO),
                    new InstCfgDataDictItem(PTO, "100", ConfigIndexEnum.PTO_Signal),
                    new InstCfgDataDictItem(PTO, "100", ConfigIndexEnum.PTO_Direct),

                    new InstCfgDataDictItem(PTOA, "10", ConfigIndexEnum.PTOA),
                    new InstCfgDataDictItem(PTOA, "100", ConfigIndexEnum.PTOA_Direct)
                };

        /// <summary>
        /// Result of the table lookup. NoExist (-1) means the operator and operand-type pair is not
        /// in InstCfgDataDictArr; the remaining values count up from 0 in declaration order.
        /// </summary>
        public enum ConfigIndexEnum
        {
            NoExist = -1,
            PID,
            PLSY,
            DPLSY,
            PLSR_Single,
            DPLSR_Single,
            PLSR_Multi,
            DPLSR_Multi,
            PLSA_Multi,
            DPLSA_Multi,
            DSPLSR_Single,
            DSPLSR_Multi,
            DSPLSA_Single,
            DSPLSA_Multi,
            HighSpeedCount24,
            PTO,
            PTO_Signal,
            PTO_Direct,
            PTOA,
            PTOA_Direct
        }

        /// <summary>
        /// Entry point for callers holding only instruction text. It wraps InstStr in a temporary
        /// LadNodeExtendData so the private overload can read Operator and GetInstOpdType from it.
        /// </summary>
        public static ConfigIndexEnum ConfigIndex(string InstStr)
        {
            return ConfigIndex(new LadNodeExtendData() { InstStr = InstStr });
        }

        private static ConfigIndexEnum ConfigIndex(LadNodeExtendData Data)
        {
            // Linear scan, repeated on every call, including twice for each IsSameConfigData call.
            for (int i = 0; i < InstCfgDataDictArr.Length; ++i)
            {
                if (Data.Operator == InstCfgDataDictArr[i].InstName
                    && Data.GetInstOpdType() == InstCfgDataDictArr[i].InstOpdType)
                {
                    return InstCfgDataDictArr[i].DataIndex;
                }
            }
            // Reached for an unlisted operator, and for a listed operator whose operand type
            // matches none of its rows.
            return ConfigIndexEnum.NoExist;
        }

        /// <summary>
        /// True when both resolve to the same index, e.g. PLSR "110" and PLSR "1100" both give
        /// PLSR_Multi. Two unrecognised instructions also compare equal, since both give NoExist.
        /// </summary>
        public static bool IsSameConfigData(LadNodeExtendData Data1, LadNodeExtendData Data2)
        {
            return ConfigIndex(Data1) == ConfigIndex(Data2);
        }
    }
}
