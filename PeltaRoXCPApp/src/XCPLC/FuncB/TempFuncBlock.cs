/*
 * Describes one generated function block. Its name is the part name joined with a CRC, its ID
 * comes from FuncBlockDesStruct at construction, and its source code is rebuilt on every read by
 * calling the supplied delegate.
 */
using System;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    public class TempFuncBlock
    {
        private UInt16 _FuncID;
        public delegate String DelegateGetString(out String FuncCode);

        public String FuncBlockName;
        private String _LinkInstName;
        private String _SourceCode;
        private DelegateGetString GetString;

        public String LinkInstName
        {
            get { return _LinkInstName; }
        }

        public UInt16 FuncID
        {
            get { return _FuncID; }
        }
        public void SetFuncIDJustForOpen(UInt16 id)
        {
            _FuncID = id;
        }
        public Int32 GetFuncIDFromZero()
        {
            // Converts the ID to an offset from 3616, e.g. ID 3618 gives 2.
            return FuncID - 3616;
        }

        public TempFuncBlock(String mPartFuncBlockName, String CRC, String mLinkInstName, DelegateGetString mfunc)
        {
            _FuncID = FuncBlockDesStruct.CreateFuncID();
            _LinkInstName = mLinkInstName;

            FuncBlockName = mPartFuncBlockName + CRC;
            _SourceCode = "";
            GetString = mfunc;
        }

        public String SourceCode
        {
            get 
            {
                // The delegate returns the function body and passes a prefix back through its out
                // parameter; e.g. body "X" for block "FA1" yields the prefix, a line break, then
                // void FA1(WORD W,BIT B){X}. Without a delegate the result is empty.
                if (GetString != null)
                {
                    String tmpRtfCode;
                    String tmpFuncCode = GetString(out tmpRtfCode);
                    return tmpRtfCode + "\r\n" + "void " + FuncBlockName + "(WORD W,BIT B){" + tmpFuncCode + "}";
                }

                return "";
            }
        }
    }
}
