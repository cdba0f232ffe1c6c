/*
 * Reads and writes Windows INI files through the kernel32 private-profile API, using one file path
 * and one text encoding fixed at construction. Reads go through z_GetString and z_GetInt, which
 * encode the section and key with that encoding and NUL-terminate them before the call. Writes
 * pass .NET strings straight to the imports. The public read, write, remove and list methods are
 * thin wrappers over these paths, and BufferLen caps how much text one string read can return.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace PeltaRo.XCPApp.Common
{
    public class IniClass
    {
        /// <summary>
        /// Size in bytes of the buffer that each string read allocates; a value longer than this
        /// comes back cut short. BufferLen keeps it between 1 and 32767.
        /// </summary>
        private int li_BufferLen = 256;
        private string ls_IniFilename;
        /// <summary>
        /// The same encoding produces the section, key and default bytes and also decodes the
        /// returned buffer, so the file's text must read correctly in it.
        /// </summary>
        private Encoding _Coding;
        public string Nation = "en";

        /// <summary>
        /// The Get imports take byte arrays so section, key and default go to the ANSI entry point
        /// in the caller's encoding rather than marshalled as strings; each ends in a NUL, as the
        /// API reads C strings.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern Int32 WritePrivateProfileString(string pSection, string pKey, string pValue, string pFile);

        [DllImport("kernel32", SetLastError = true)]
        private static extern Int32 WritePrivateProfileStruct(string pSection, string pKey, string pValue, Int32 pValueLen, string pFile);

        [DllImport("kernel32", SetLastError = true)]
        private static extern Int32 GetPrivateProfileString(byte[] pSection, byte[] pKey, byte[] pDefault, byte[] prReturn, Int32 pBufferLen, string pFile);

        [DllImport("kernel32", SetLastError = true)]
        private static extern Int32 GetPrivateProfileInt(Byte[] pSection, Byte[] pKey, Int32 pDefault, string pFile);

        [DllImport("kernel32", SetLastError = true)]
        private static extern Int32 GetPrivateProfileStruct(string pSection, string pKey, byte[] prReturn, Int32 pBufferLen, string pFile);

        public IniClass(string pIniFilename, Encoding mCoding)
        {
            this._Coding = mCoding;
            ls_IniFilename = pIniFilename;
        }

        public string IniFile
        {
            set { ls_IniFilename = value; }
            get { return ls_IniFilename; }
        }

        public int BufferLen
        {
            set
            {
                // Out-of-range sizes are clamped rather than rejected: 50000 becomes 32767, and 0
                // or any negative value becomes 1.
                if (value > 32767)
                    li_BufferLen = 32767;
                else if (value < 1)
                    li_BufferLen = 1;
                else
                    li_BufferLen = value;
            }
            get { return li_BufferLen; }
        }

        public string ReadValue(string pSection, string pKey, string pDefault)
        {
            return z_GetString(pSection, pKey, pDefault);
        }
        public string ReadValue(string pSection, string pKey, object pDefault)
        {
            // ToString is called on the default, so a null default throws NullReferenceException
            // here before the file is touched.
            return z_GetString(pSection, pKey, pDefault.ToString());
        }
        public int ReadValue(string pSection, string pKey, int pDefault)
        {
            return z_GetInt(pSection, pKey, pDefault);
        }

        public string ReadStrValue(string pSection, string pKey)
        {
            string str = z_GetString(pSection, pKey, "");
            return str;
        }

        public string ReadLangStrValue(string pSection, string pKey)
        {
            string str = ReadStrValue(pSection, pKey);
            // The stored text may hold the literal sequences backslash-s and backslash-n, which
            // become a space and a newline. A value can therefore keep edge spaces and line breaks
            // while staying on one INI line.
            str = str.Replace("\\s", " ");
            str = str.Replace("\\n", "\n");
            return str;
        }

        public int ReadIntValue(string pSection, string pKey)
        {
            return z_GetInt(pSection, pKey, 0);
        }

        public void WriteValue(string pSection, string pKey, string pValue)
        {
            WritePrivateProfileString(pSection, pKey, pValue, ls_IniFilename);
        }

        public void WriteValue(string pSection, string pKey, int pValue)
        {
            WritePrivateProfileString(pSection, pKey, pValue.ToString(), ls_IniFilename);
        }

        public void RemoveValue(string pSection, string pKey)
        {
            // A null value makes the API delete the key instead of writing it.
            WritePrivateProfileString(pSection, pKey, null, ls_IniFilename);
        }

        public void ReadValues(string pSection, ref Array pValues)
        {
            // z_GetString has already trimmed the trailing NUL padding, so splitting on NUL gives
            // one element per NUL-separated entry in the buffer, with no empty padding elements at
            // the end.
            pValues = z_GetString(pSection, null, null).Split('\0');
        }

        public void ReadSections(ref Array pSections)
        {
            pSections = z_GetString(null, null, null).Split('\0');
        }

        public void RemoveSection(string pSection)
        {
            // A null key together with a null value deletes the whole section.
            WritePrivateProfileString(pSection, null, null, ls_IniFilename);
        }

        private string z_GetString(string pSection, string pKey, string pDefault)
        {
            byte[] temp = new byte[li_BufferLen];
            int li_ret;
            byte[] sectionbyte = _Coding.GetBytes(pSection + "\0");
            byte[] keybyte = _Coding.GetBytes(pKey + "\0");
            byte[] defaultbyte = _Coding.GetBytes(pDefault + "\0");

            li_ret = GetPrivateProfileString(sectionbyte, keybyte, defaultbyte, temp, li_BufferLen, ls_IniFilename);
            // The whole buffer is decoded and only then are trailing NULs stripped. With a
            // 256-byte buffer and a stored value of abc, three characters are left out of 256.
            // NULs between entries in multi-entry results remain for the callers that split on
            // them.
            return _Coding.GetString(temp).TrimEnd('\0');
        }

        private int z_GetInt(string pSection, string pKey, int pDefault)
        {
            byte[] sectionbyte = _Coding.GetBytes(pSection + "\0");
            byte[] keybyte = _Coding.GetBytes(pKey + "\0");

            // GetPrivateProfileInt returns pDefault when the key is absent.
            return GetPrivateProfileInt(sectionbyte, keybyte, pDefault, ls_IniFilename);
        }
    }
}
