/*
 * Reads text for the About form and other keyed strings from an optional OEM INI file, picking an
 * About section by language and caching all other lookups by section and key.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PeltaRo.XCPApp.Common
{
    class AppOem
    {
        private static IniClass ini = new IniClass(Utility.Path_OEMFile, Encoding.Default);

        public static bool Exist { get { return System.IO.File.Exists(Utility.Path_OEMFile); } }

        public static String GetAboutForm(String Nation, String Section)
        {
            // Only the first two letters decide the section: "zh-CN" reads AboutForm_zh, "de"
            // keeps de, and any other language reads AboutForm_en. A Nation shorter than two
            // characters makes Substring throw.
            String Suffix = Nation.Substring(0, 2).ToLower();
            switch (Suffix)
            {
                case "zh":
                case "de":
                    break;
                default:
                    Suffix = "en";
                    break;
            }
            return ini.ReadStrValue("AboutForm_" + Suffix, Section);
        }

        public static String GetString(String Section, String Key)
        {
            String k = Section + "." + Key;
            String value;
            // The first value read for a Section.Key pair is kept for the life of the process, so
            // later edits to the file are not seen by this method.
            if (!dictInfo.TryGetValue(k, out value))
            {
                value = ini.ReadStrValue(Section, Key);
                dictInfo.Add(k, value);
            }
            return value;
        }

        private static Dictionary<String, String> dictInfo = new Dictionary<string, string>();
    }
}
