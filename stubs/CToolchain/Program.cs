// Stand-in of the C toolchain of the PLC's processor, which the program runs from Compiler/Tools/BIN to
// build C function blocks and to link them into each download (CompileCode.cs, Link.cs, through
// CmdProcess): NC30 compiles C, AS30 assembles, LN30 links, LMC30 turns the linked module into
// S-records that MotToBin reads. It is not rebuilt: the 004 build copies this one program there
// under each tool's name, and it does what its name says as plainly as the next step needs.
//   NC30 [-I<dir>] [-D<name>] -dir <dir> ... <file.c>: checks the C with the host's gcc
//     (-fsyntax-only; the processor's _far/_near go), then writes <dir>/<file>.r30 from the
//     preprocessed source: its functions (their text is their code) and the entries {ID,(T)NAME}
//     of a function block table (useFuncbInst.c in instruction_table.c).
//   AS30 -O<dir> ... <file.a30>: follows .include "file" and takes .org, the start of the code.
//   LN30 ... -O <out.x30> <objects>: lays the functions' code out from the .org address, closed
//     by a 0x55 byte (the end the program looks for on serial 1), and at 0xC000 the function
//     block table: LE16 the number of system function blocks (none: the library stand-in lists
//     none), then from 0xC004 per entry LE16 ID and LE32 the address of its function.
//   LMC30 -L <file.x30>: writes <file>.mot, S2 records of 16 bytes.
// An object (.r30) is text after its first line "; M16C ...": ORG hex, SYM name offset, ENT id
// name, CODE hex; a linked module (.x30) is lines "address hex". Messages come as the callers
// parse them: after a banner ending in "reserved." (the callers drop it and the two characters
// after it: a Windows line end, one under Mono, so the banner ends in a space), one line each,
// "[Error(tool):file,line n] text" or "[Warning...]"; the exit code is 1 on an error.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CToolchain
{
    public static class Program
    {
        static readonly List<string> Messages = new List<string>();
        static bool Failed;

        static void Message(string Tool, string File, int Line, bool IsError, string Text)
        {
            Messages.Add(string.Format("[{0}({1}):{2}{3}] {4}", IsError ? "Error" : "Warning", Tool, File,
                Line > 0 ? ",line " + Line : "", Text));
            Failed |= IsError;
        }

        static string Fix(string p)
        {
            return p.Replace('\\', '/');
        }

        public static int Main(string[] args)
        {
            string Tool = Path.GetFileNameWithoutExtension(typeof(Program).Assembly.Location).ToUpperInvariant();
            try
            {
                if (Tool.StartsWith("NC")) Compile(args);
                else if (Tool.StartsWith("AS")) Assemble(args);
                else if (Tool.StartsWith("LN")) Link(args);
                else if (Tool.StartsWith("LMC")) Convert(args);
                else Message(Tool, "", 0, true, "unknown tool");
            }
            catch (IOException e)
            {
                Message(Tool.ToLowerInvariant(), "", 0, true, e.Message);
            }
            if (Messages.Count > 0)
            {
                Console.WriteLine(Tool + " stand-in (stubs/CToolchain), no rights reserved. ");
                Messages.ForEach(Console.WriteLine);
            }
            return Failed ? 1 : 0;
        }

        static string ObjectHead(string Source)
        {
            return "; M16C object of " + Path.GetFileName(Source) + "\n";
        }

        static void Compile(string[] args)
        {
            List<string> Flags = new List<string> { "-D_far=", "-D_near=", "-D_FAR=", "-D_NEAR=" };
            string Dir = ".", Source = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-dir" && i + 1 < args.Length) Dir = Fix(args[++i]);
                else if (args[i].StartsWith("-I") || args[i].StartsWith("-D")) Flags.Add(Fix(args[i]));
                else if (args[i].EndsWith(".c", StringComparison.OrdinalIgnoreCase)) Source = Fix(args[i]);
            }
            if (Source == null)
            {
                Message("nc30", "", 0, true, "no source file");
                return;
            }
            string Output;
            Gcc(Flags, "-fsyntax-only", Source, out Output);
            foreach (Match m in Regex.Matches(Output, @"^([^\r\n:]*):(\d+):(?:\d+:)? (fatal error|error|warning): ([^\r\n]*)", RegexOptions.Multiline))
                Message("ccom", Path.GetFileName(m.Groups[1].Value), int.Parse(m.Groups[2].Value), m.Groups[3].Value != "warning", m.Groups[4].Value);
            if (Failed)
                return;
            string Text = Gcc(Flags, "-E -P", Source, out Output);
            StringBuilder Obj = new StringBuilder(ObjectHead(Source)), Code = new StringBuilder();
            foreach (Match m in Regex.Matches(Text, @"\{\s*(\d+)\s*,\s*\(\s*\w+\s*\)\s*([A-Za-z_]\w*)\s*\}"))
                Obj.Append("ENT " + m.Groups[1].Value + " " + m.Groups[2].Value + "\n");
            // functions: a brace at the outer level that follows ")", back to the name before "("
            for (int i = 0, Depth = 0; i < Text.Length; i++)
            {
                char c = Text[i];
                if (c == '"' || c == '\'')
                {
                    for (i++; i < Text.Length && Text[i] != c; i++)
                        if (Text[i] == '\\') i++;
                }
                else if (c == '{' && Depth++ == 0)
                {
                    int p = i - 1;
                    while (p >= 0 && char.IsWhiteSpace(Text[p])) p--;
                    if (p < 0 || Text[p] != ')')
                        continue;
                    for (int Paren = 0; p >= 0; p--)
                    {
                        if (Text[p] == ')') Paren++;
                        else if (Text[p] == '(' && --Paren == 0) break;
                    }
                    int End = p - 1;
                    while (End >= 0 && char.IsWhiteSpace(Text[End])) End--;
                    int Start = End;
                    while (Start >= 0 && (char.IsLetterOrDigit(Text[Start]) || Text[Start] == '_')) Start--;
                    int Close = i;
                    for (int d = 0; Close < Text.Length; Close++)
                    {
                        if (Text[Close] == '{') d++;
                        else if (Text[Close] == '}' && --d == 0) break;
                    }
                    if (End <= Start || Close >= Text.Length)
                        continue;
                    Obj.Append("SYM " + Text.Substring(Start + 1, End - Start) + " " + Code.Length / 2 + "\n");
                    foreach (byte b in Encoding.ASCII.GetBytes(Text.Substring(Start + 1, Close - Start)))
                        Code.Append(b.ToString("X2"));
                }
                else if (c == '}') Depth--;
            }
            if (Code.Length > 0)
                Obj.Append("CODE " + Code + "\n");
            File.WriteAllText(Path.Combine(Dir, Path.GetFileNameWithoutExtension(Source) + ".r30"), Obj.ToString());
        }

        /// <summary>Runs gcc on the source; returns its standard output, Errors its messages.</summary>
        static string Gcc(List<string> Flags, string Mode, string Source, out string Errors)
        {
            ProcessStartInfo si = new ProcessStartInfo("gcc", Mode + " -x c " + string.Join(" ", Flags) + " \"" + Source + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            si.EnvironmentVariables["LC_ALL"] = "C";
            try
            {
                using (Process p = Process.Start(si))
                {
                    var Err = p.StandardError.ReadToEndAsync();
                    string Out = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    Errors = Err.Result;
                    return Out;
                }
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                Errors = "";
                Message("nc30", "gcc", 0, true, e.Message);
                return "";
            }
        }

        static void Assemble(string[] args)
        {
            string Dir = ".", Source = args.LastOrDefault(a => !a.StartsWith("-"));
            foreach (string a in args)
                if (a.StartsWith("-O")) Dir = Fix(a.Substring(2));
            if (Source == null)
            {
                Message("as30", "", 0, true, "no source file");
                return;
            }
            Source = Fix(Source);
            StringBuilder Obj = new StringBuilder(ObjectHead(Source));
            AssembleFile(Source, Obj);
            if (!Failed)
                File.WriteAllText(Path.Combine(Dir, Path.GetFileNameWithoutExtension(Source) + ".r30"), Obj.ToString());
        }

        static void AssembleFile(string Source, StringBuilder Obj)
        {
            if (!File.Exists(Source))
            {
                Message("as30", Path.GetFileName(Source), 0, true, "can't open file");
                return;
            }
            string[] Lines = File.ReadAllLines(Source);
            for (int i = 0; i < Lines.Length; i++)
            {
                Match m = Regex.Match(Lines[i], @"^\s*\.include\s+""([^""]+)""", RegexOptions.IgnoreCase);
                if (m.Success)
                    AssembleFile(Path.Combine(Path.GetDirectoryName(Source), Fix(m.Groups[1].Value)), Obj);
                m = Regex.Match(Lines[i], @"^\s*\.org\s+(?:0x([0-9A-F]+)|([0-9A-F]+)H|(\d+))\s*(;.*)?$", RegexOptions.IgnoreCase);
                if (m.Success)
                    Obj.Append("ORG " + (m.Groups[3].Success ? long.Parse(m.Groups[3].Value).ToString("X") : m.Groups[1].Value + m.Groups[2].Value) + "\n");
                else if (Regex.IsMatch(Lines[i], @"^\s*\.org\b", RegexOptions.IgnoreCase))
                    Message("as30", Path.GetFileName(Source), i + 1, true, "bad .org address");
            }
        }

        static void Link(string[] args)
        {
            string Out = null;
            List<string> Objects = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-O" || args[i] == "-L") { if (i + 1 < args.Length && args[i] == "-O") Out = Fix(args[i + 1]); i++; }
                else if (!args[i].StartsWith("-")) Objects.Add(Fix(args[i]));
            }
            long Org = -1;
            List<byte> Code = new List<byte>();
            Dictionary<string, long> Symbols = new Dictionary<string, long>();
            List<KeyValuePair<int, string>> Entries = new List<KeyValuePair<int, string>>();
            foreach (string o in Objects)
            {
                string[] Lines = File.Exists(o) ? File.ReadAllLines(o) : null;
                if (Lines == null || Lines.Length == 0 || !Lines[0].StartsWith("; M16C"))
                {
                    Message("ln30", Path.GetFileName(o), 0, true, Lines == null ? "can't open file" : "not an object file");
                    continue;
                }
                Dictionary<string, long> Syms = new Dictionary<string, long>();
                foreach (string l in Lines.Skip(1))
                {
                    string[] w = l.Split(' ');
                    if (w[0] == "ORG" && Org < 0) Org = System.Convert.ToInt64(w[1], 16);
                    else if (w[0] == "SYM") Syms[w[1]] = long.Parse(w[2]);
                    else if (w[0] == "ENT") Entries.Add(new KeyValuePair<int, string>(int.Parse(w[1]), w[2]));
                    else if (w[0] == "CODE")
                    {
                        foreach (var s in Syms) Symbols[s.Key] = Code.Count + s.Value;
                        for (int i = 0; i + 1 < w[1].Length; i += 2) Code.Add(System.Convert.ToByte(w[1].Substring(i, 2), 16));
                    }
                }
            }
            if (Org < 0)
                Message("ln30", "", 0, true, "no start address (.org)");
            List<byte> Table = new List<byte> { 0, 0, 0, 0 };
            foreach (var e in Entries)
            {
                long Addr;
                if (!Symbols.TryGetValue(e.Value, out Addr))
                    Message("ln30", "", 0, true, "undefined symbol " + e.Value);
                Addr += Org;
                Table.AddRange(new[] { (byte)e.Key, (byte)(e.Key >> 8), (byte)Addr, (byte)(Addr >> 8), (byte)(Addr >> 16), (byte)(Addr >> 24) });
            }
            if (Failed || Out == null)
                return;
            Code.Add(0x55);
            File.WriteAllText(Out, "C000 " + Hex(Table) + "\n" + Org.ToString("X") + " " + Hex(Code) + "\n");
        }

        static string Hex(IEnumerable<byte> b)
        {
            return string.Concat(b.Select(x => x.ToString("X2")));
        }

        static void Convert(string[] args)
        {
            string In = Fix(args.Last());
            if (!File.Exists(In))
            {
                Message("lmc30", Path.GetFileName(In), 0, true, "can't open file");
                return;
            }
            StringBuilder Mot = new StringBuilder("S0030000FC\n");
            var Sections = File.ReadAllLines(In).Select(l => l.Split(' ')).OrderBy(w => System.Convert.ToInt64(w[0], 16));
            foreach (string[] w in Sections)
            {
                long Addr = System.Convert.ToInt64(w[0], 16);
                for (int i = 0; i < w[1].Length; i += 32, Addr += 16)
                {
                    string Data = w[1].Substring(i, Math.Min(32, w[1].Length - i));
                    List<byte> Rec = new List<byte> { (byte)(Data.Length / 2 + 4), (byte)(Addr >> 16), (byte)(Addr >> 8), (byte)Addr };
                    for (int k = 0; k < Data.Length; k += 2) Rec.Add(System.Convert.ToByte(Data.Substring(k, 2), 16));
                    Mot.Append("S2" + Hex(Rec) + ((byte)~Rec.Sum(x => (int)x)).ToString("X2") + "\n");
                }
            }
            Mot.Append("S804000000FB\n");
            File.WriteAllText(Path.ChangeExtension(In, ".mot"), Mot.ToString());
        }
    }
}
