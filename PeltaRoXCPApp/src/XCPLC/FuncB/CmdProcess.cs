/*
 * Runs an external executable with its standard output and error captured, keeping the current run
 * in the static `_MyProcess` so that static methods can act on it. `Start` checks that the file
 * exists and builds hidden-window start info. Any text after a '>' in the parameter string becomes
 * a file path resolved against the executable, and the process is then started. `GetAllOutput`
 * must follow `Start`: it clears the buffers and begins asynchronous reads, which the static
 * handlers append to `_MyProcess`. It then waits up to 20 seconds, closes the process, and either
 * writes stdout to the redirect file and returns stderr, or returns stdout followed by stderr.
 */
namespace PeltaRo.XCPApp.XCPLC.FuncB
{
	using System;
	using System.Diagnostics;
	using System.Text;
    using System.IO;
    using PeltaRo.XCPApp.Common;

	/// <summary>
	/// 描述：启动进程 并自动退出的操作
	/// </summary>
	internal class CmdProcess
	{
		private Process _proc;
		private ProcessStartInfo _startInfo;// 启动进程信息
		/// <summary>
		/// The instance that the static `Start`, `GetAllOutput`, `SetTheEnvironmentVariable` and
		/// both output handlers act on; each static `Start` call replaces it.
		/// </summary>
		private static CmdProcess _MyProcess;
        /// <summary>
        /// Filled line by line by the handlers while asynchronous reading runs, and emptied at the
        /// start of every `GetAllOutput`.
        /// </summary>
        private StringBuilder StandardError;
        private StringBuilder StandardOutput;


        //输出文件重定向
        private string redirectPath = "";


		/// <summary>
		/// 启动需要执行的指令，比如可执行文件
		/// </summary>
        public CmdProcess(string ExePath, string Param)
        {
            // The check happens before any process object is built, so a missing executable leaves
            // `_MyProcess` unassigned by this call.
            if (!File.Exists(ExePath))
            {
                throw (new Exception("File not exist:" + ExePath));
            }

            _startInfo = new ProcessStartInfo(ExePath);
            // The child runs in the executable's own folder, so relative paths in its arguments
            // resolve from there.
            _startInfo.WorkingDirectory = Path.GetDirectoryName(ExePath);

            // For "a.c -o b > out.txt", the first piece "a.c -o b " becomes the arguments and "
            // out.txt" the redirect target; pieces after a second '>' are ignored. Because empty
            // entries are removed, ">out.txt" yields one piece and becomes an argument, not a
            // redirect.
            string[] ArrStr = Param.Split(new string[] { ">" }, StringSplitOptions.RemoveEmptyEntries);
            Param = ArrStr.Length > 0 ? ArrStr[0] : "";

            if (ArrStr.Length > 1)
            {
                redirectPath = PeltaRo.XCPApp.Common.Utility.GetAbsolutePath(ExePath, ArrStr[1]);
            }
            else
            {
                redirectPath = "";
            }

            // Mono on Unix splits the arguments as a shell does, where \ escapes the next character:
            // doubled, the \ paths arrive as written, as on Windows.
            _startInfo.Arguments = Path.DirectorySeparatorChar == '\\' ? Param : Param.Replace("\\", "\\\\");
            _startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            _startInfo.CreateNoWindow = true;
            // Capturing either stream requires `UseShellExecute` to be false.
            _startInfo.RedirectStandardOutput = true;
            _startInfo.RedirectStandardError = true;
            _startInfo.UseShellExecute = false;
            _proc = new Process();
            _proc.StartInfo = _startInfo;
            // The handlers are static and write into `_MyProcess`, not necessarily into the
            // instance that registered them.
            _proc.OutputDataReceived += new DataReceivedEventHandler(OutputHandler);
            _proc.ErrorDataReceived += new DataReceivedEventHandler(ErrOutputHandler);
            StandardError = new StringBuilder();
            StandardOutput = new StringBuilder();
        }
		/// <summary>
		/// 释放Process
		/// </summary>
		~CmdProcess()
		{
			if (_proc != null)
			{
				_proc.Close();
			}
			_proc = null;
		}

        /// <summary>
        /// 标准输出
        /// </summary>
        /// <param name="sendingProcess"></param>
        /// <param name="outLine"></param>
        private static void OutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            try
            {
                // Empty lines are dropped, along with the null `Data` that marks the end of the
                // stream.
                if (!String.IsNullOrEmpty(outLine.Data))
                {
                    _MyProcess.StandardOutput.AppendLine(outLine.Data);
                }
            }
            catch (Exception Err)
            {
                // Exceptions raised on the reader thread are reported through `Utility.AddMsg` and
                // are not rethrown.
                PeltaRo.XCPApp.Common.Utility.AddMsg(Err.Message);
            }
        }

        /// <summary>
        /// 错误输出
        /// </summary>
        /// <param name="sendingProcess"></param>
        /// <param name="outLine"></param>
        private static void ErrOutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            try
            {
                if (!String.IsNullOrEmpty(outLine.Data))
                {
                    _MyProcess.StandardError.AppendLine(outLine.Data);
                }
            }
            catch (Exception Err)
            {
                PeltaRo.XCPApp.Common.Utility.AddMsg(Err.Message);
            }
        }

      
        public void SetEnvironmentVariable(string var, string val)
        {
            System.Environment.SetEnvironmentVariable(var, val);
        }

        /// <summary>
        /// Requires a prior static `Start`. The variable is set for this whole application process.
        /// </summary>
        public static void SetTheEnvironmentVariable(string var, string val)
        {
            _MyProcess.SetEnvironmentVariable(var, val);
        }
		/// <summary>
		/// 启动cmd进程
		/// </summary>
		/// <param name="ExePath">可执行文件路径</param>
		/// <param name="Param">cmd参数</param>

        public static void Start(string ExePath, string Param)
        {
            if (_MyProcess != null)
            {
                _MyProcess = null;
            }
            _MyProcess = new CmdProcess(ExePath, Param);
            // The process starts here, but its output is read only once `GetAllOutput` begins the
            // asynchronous reads.
            _MyProcess.Start();
        }

		/// <summary>
		/// 获取所有输出
		/// </summary>
		/// <returns></returns>
        public static string GetAllOutput()
        {
            _MyProcess.StandardError.Remove(0, _MyProcess.StandardError.Length);
            _MyProcess.StandardOutput.Remove(0, _MyProcess.StandardOutput.Length);
            _MyProcess._proc.BeginErrorReadLine();
            _MyProcess._proc.BeginOutputReadLine();

            // On timeout the reads are cancelled and the process is not killed. Otherwise the
            // parameterless `WaitForExit` also waits for the redirected streams to finish
            // delivering lines.
            if (false == _MyProcess._proc.WaitForExit(20 * 1000))
            {
                _MyProcess._proc.CancelOutputRead();
                _MyProcess._proc.CancelErrorRead();
            }
            else
            {
                _MyProcess._proc.WaitForExit();
            }
            _MyProcess._proc.Close();

            // With a redirect, stdout overwrites the file and only stderr is returned.
            if (_MyProcess.redirectPath != "")
            {

                string output = "";
                output = _MyProcess.StandardOutput.ToString();
                File.WriteAllText(_MyProcess.redirectPath, output);
                return _MyProcess.StandardError.ToString();
            }

            return _MyProcess.StandardOutput.ToString() + _MyProcess.StandardError.ToString();
        }
		/// <summary>
		/// 内部调用，启动
		/// </summary>
		private void Start()
		{			
			_proc.Start();
		}

	}
}
