/*
 * Looks up per-model hardware resources for instruction functions in the InstFunc.ini file under
 * the PLC's series and model folder. GetPLSRHardwareInfo reads the PLSR section and returns one
 * integer per requested register name, in the same order as the request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    public class InstFuncHardwareResource
    {
        private static List<PLSRRes> GetResList(PLC thisPLC, string FuncName, List<string> RegNameList)
        {
            List<PLSRRes> mResList = new List<PLSRRes>();

            // The ini is read as GB2312 text; the default ERROR marks a missing key, which is
            // skipped.
            IniClass mIni = new IniClass(Utility.Path_SerialFolder + thisPLC.VerInfo.SelInfo.SerialName + "\\" + thisPLC.VerInfo.SelInfo.ModelName + "\\InstFunc.ini", Encoding.GetEncoding("gb2312"));
            for (int i = 0; i < RegNameList.Count; i++)
            {
                string str = mIni.ReadValue(FuncName, RegNameList[i], "ERROR");
                if (str != "ERROR")
                {
                    PLSRRes temp;
                    temp.RegName = RegNameList[i];
                    temp.Resource = str;
                    mResList.Add(temp);
                }
            }
            return mResList;
        }

        public static List<int> GetPLSRHardwareInfo(PLC thisPLC, List<string> RegNameList)
        {
            bool findit;
            int PLSExtNum;

            List<int> mPLSRResInfo = new List<int>();
            List<PLSRRes> mResList = GetResList(thisPLC, "PLSR", RegNameList);

            for (int i = 0; i < RegNameList.Count; i++)
            {
                findit = false;
                for (int j = 0; j < mResList.Count; j++)
                {
                    if (mResList[j].RegName == RegNameList[i])
                    {
                        // The number is parsed from the seventh character on. Text after the first
                        // six characters that is not an integer throws, and a value shorter than
                        // six characters makes Substring throw.
                        if (Int32.TryParse(mResList[j].Resource.Substring(6), out PLSExtNum))
                        {
                            mPLSRResInfo.Add(PLSExtNum);
                        }
                        else
                        {
                            throw new Exception("read ini file error!");
                        }
                        
                        findit= true;
                        break;
                    }
                }
                if (!findit)
                {
                    // Names missing from the ini yield -1, so the result stays aligned with
                    // RegNameList.
                    mPLSRResInfo.Add(-1);
                }
            }

            return mPLSRResInfo;
        }




        /// <summary>
        /// One register name and its raw ini value.
        /// </summary>
        public struct PLSRRes
        {
            public string RegName;
            public string Resource;
        }
    }
}
