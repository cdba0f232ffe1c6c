/*
 * Runs a caller-supplied callback over and over on its own named thread, in one of four loop modes
 * chosen from the interval and count given to the constructor. Each constructor sets Interval and
 * ExecCount before InitThread, which picks the mode and builds the thread. Start then launches
 * Thread_Doing, which calls the callback under LockObject until StopTag is set or the count runs
 * out. Pause and Resume flip a flag under the same lock, so a pause takes effect between callback
 * calls and never during one. Stop sets StopTag, waits for the thread and then aborts it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace PeltaRo.XCPApp.Common
{
    public class MyThreadPool
    {
        /// <summary>
        /// Static, so every MyThreadPool object adds to and removes from the same list.
        /// </summary>
        private static List<MyThread> ThreadPool = new List<MyThread>();
        public void Add(MyThread thd)
        {
            ThreadPool.Add(thd);
        }
        public void Remove(MyThread thd)
        {
            ThreadPool.Remove(thd);
        }
    }
    public class MyThread
    {
        public Thread Thd;
        private string _thdName;//线程名称
        public enum ExecModeEnum
        {
            Common,
            Interval,
            ExecCount,
            Interval_ExecCount
        }

        private object LockObject = new object();
        /// <summary>
        /// Read by the worker loop and QuickSleep without the lock; setting it ends the loop after
        /// the current callback and cuts an interval wait short at the next 10 ms slice.
        /// </summary>
        private bool StopTag;//同步，线程停止标志
        public delegate void FormHandler(object o);

        public delegate void ThreadEventHandler();
        private ThreadEventHandler ThdCome;
        private ThreadStart thisThreadStart;
        int _Interval;//线程循环执行时间间隔 ms
        ulong _ExecCount;//循环执行次数
        ExecModeEnum _ExecMode;//循环模式  无限循环、满足间隔循环、满足循环次数循环、间隔-循环次数循环
        /// <summary>
        /// Pause flag: while true the loop keeps going but skips the callback, and the count modes
        /// do not decrement their counter.
        /// </summary>
        private bool Sleep;

        /// <summary>
        ///线程间同步访问窗体控件
        /// </summary>
        /// <param name="Hander">陷阱</param>
        /// <param name="o">参数</param>
        /// <returns>操作是否成功</returns>
        public static bool SyncAccess(Form F,FormHandler Hander, object o)
        {
            try
            {
                // BeginInvoke queues the handler on the form's UI thread and returns without
                // waiting, so true means only that the call was posted, not that it has run.
                F.BeginInvoke(Hander, new object[] { o });
                return true;//操作成功成功
            }
            catch
            {
                return false;//无窗口句柄
            }
        }
        /// <summary>
        /// When the object is collected, a thread it still holds is stopped through the same path
        /// as Stop().
        /// </summary>
        ~MyThread()
        {
            if (Thd != null)
            {
                Stop(); Thd = null;
            }
        }

        public ExecModeEnum ExecMode { get { return _ExecMode; } }
        public int Interval
        {
            get { return _Interval; }
            set
            {
                if (value < 0)
                    _Interval = 0;
                else
                    _Interval = value;
            }
        }
        public ulong ExecCount
        {
            get { return _ExecCount; }
            set
            {
                if (value < 0)
                    _ExecCount = 0;
                else
                    _ExecCount = value;
            }
        }

        /// <summary>
        /// 创建线程，通告驱动逻辑的死循环线程 无限循环线程
        /// </summary>
        /// <param name="ThdName"></param>
        /// <param name="t"></param>
        public MyThread(string ThdName, ThreadEventHandler t)
        {
            Interval = 0;
            ExecCount = 0;
            InitThread(ThdName, t);
        }
        /// <summary>
        /// 创建线程，通告驱动逻辑的死循环线程 间隔循环线程
        /// </summary>
        /// <param name="ThdName"></param>
        /// <param name="t"></param>
        /// <param name="mInterval">间隔执行时间 ms</param>
        public MyThread(string ThdName, ThreadEventHandler t, int mInterval)
        {
            Interval = mInterval;
            ExecCount = 0;
            InitThread(ThdName, t);
        }
        /// <summary>
        /// 创建线程，通告驱动逻辑的死循环线程 循环次数线程
        /// </summary>
        /// <param name="ThdName"></param>
        /// <param name="t"></param>
        /// <param name="mExeCount">执行次数</param>
        public MyThread(string ThdName, ThreadEventHandler t, ulong mExeCount)
        {
            Interval = 0;
            ExecCount = mExeCount;
            InitThread(ThdName, t);
        }
        /// <summary>
        ///  创建线程，通告驱动逻辑的死循环线程 间隔循环次数线程
        /// </summary>
        /// <param name="ThdName"></param>
        /// <param name="t"></param>
        /// <param name="mInterval">执行间隔 ms</param>
        /// <param name="mExeCount">执行次数</param>
        public MyThread(string ThdName, ThreadEventHandler t, int mInterval,ulong mExeCount)
        {
            Interval = mInterval; ExecCount = mExeCount; InitThread(ThdName, t);
        }
        //初始化线程
        private void InitThread(string ThdName,  ThreadEventHandler t)
        {
            // Zero means the setting is unused: Interval 100 with ExecCount 0 gives Interval mode,
            // Interval 0 with ExecCount 5 gives ExecCount mode, and both non-zero gives
            // Interval_ExecCount. The mode is fixed here, so setting Interval or ExecCount later
            // changes the wait or count but not the mode.
            if (Interval == 0 && ExecCount == 0)
                _ExecMode = ExecModeEnum.Common;
            else if (ExecCount == 0)
                _ExecMode = ExecModeEnum.Interval;
            else if (Interval == 0)
                _ExecMode = ExecModeEnum.ExecCount;
            else
                _ExecMode = ExecModeEnum.Interval_ExecCount;
            // The ThreadStart is kept so Start can build a fresh thread with the same entry point.
            thisThreadStart = new ThreadStart(Thread_Doing);
            Thd = new Thread(thisThreadStart);
            _thdName = ThdName;
            Thd.Name = _thdName;
            ThdCome = t;
        }

        /// <summary>
        ///函数说明：线程启动方法，线程启动
        /// </summary>
        public void Start()
        {
            if (Thd == null) return;
            if (Thd.IsAlive) return;
            StopTag = false;
            Sleep = false;
            // A Thread object cannot be started twice, so a finished (or aborted) thread is
            // replaced by a new one with the same name and entry point.
            if (Thd.ThreadState != ThreadState.Unstarted)
            {
                Thd = new Thread(thisThreadStart);
                Thd.Name = _thdName;
            }
            Thd.Start();
        }

        /// <summary>
        /// 函数说明：线程停止方法。线程停止工作
        /// </summary>
        /// <param name="WaitTime">join等待时间</param>
        public void Stop(int WaitTime)
        {
            // StopTag is set before the join so the loop and any QuickSleep can end on their own
            // within WaitTime; Abort then ends a thread still inside the callback.
            StopTag = true;
            Sleep = false;
            if (Thd == null) return;
            // A thread that stops itself (the status poll) ends its loop on StopTag: joining
            // itself would wait out WaitTime and then abort itself.
            if (!Thd.IsAlive || Thd == Thread.CurrentThread) return;
            Thd.Join(WaitTime);
            Thd.Abort();
        }
        public void Stop()
        {
            Stop(1000);
        }
        /// <summary>
        /// 函数说明：线程暂停方法。线程暂停
        /// </summary>
        public void Pause()
        {
            // Taking the lock makes Pause wait for a running callback to return, so once Pause
            // returns no further callback starts until Resume.
            lock (LockObject)
            {
                Sleep = true;
            }
        }

        /// <summary>
        /// 函数说明：线程恢复状态方法，线程恢复工作
        /// </summary>
        public void Resume()
        {
            lock (LockObject)
            {
                Sleep = false;
            }
        }
        /// <summary>
        /// 函数说明：线程快速睡眠方法，加入了退出线程机制
        /// </summary>
        /// <param name="t"></param>
        private void QuickSleep(int t)
        {
            // Sleeps the remainder first, then in 10 ms slices, checking StopTag before each one:
            // t = 25 sleeps 5 ms, then up to two 10 ms slices.
            Thread.Sleep(t % 10);
            for (int i = t / 10; i > 0; i--)
            {
                if (StopTag) return;
                Thread.Sleep(10);
            }
        }
        /// <summary>
        /// 函数说明：执行线程操作的NET陷阱函数
        /// </summary>
        private void Thread_Doing()
        {
            ulong cnt;
            // Local copy of the count, so each Start begins again from the full ExecCount.
            cnt = _ExecCount;
            switch (ExecMode)
            {
                    //无限循环
                case ExecModeEnum.Common:
                    // With no wait between calls, the callback runs back to back, and while paused
                    // the loop keeps retaking the lock without pausing.
                    while (!StopTag)
                    {
                        lock (LockObject)
                        {
                            if (!Sleep)
                            {
                                ThdCome();
                            }
                        }
                    }
                    break;
                //满足间隔循环
                case ExecModeEnum.Interval:
                    while (!StopTag)
                    {
                        lock (LockObject)
                        {
                            if (!Sleep)
                            {
                                ThdCome();
                            }
                        }
                        // Skips the wait when the callback or another thread has already asked to
                        // stop.
                        if (!StopTag)
                        {
                            QuickSleep(_Interval);
                        }
                    }
                    break;
                //满足循环次数退出
                case ExecModeEnum.ExecCount:
                    while (!StopTag)
                    {
                        lock (LockObject)
                        {
                            if (!Sleep)
                            {
                                ThdCome();
                                // Only calls that actually run are counted, so paused passes do
                                // not use up the count; ExecCount 3 ends the loop right after the
                                // third call.
                                cnt--;
                            }
                        }
                        if (cnt == 0)
                            break;
                        
                    }
                    break;
                //满足循环次数和间隔循环执行的线程
                case ExecModeEnum.Interval_ExecCount:
                    while (!StopTag)
                    {
                        lock (LockObject)
                        {
                            if (!Sleep)
                            {
                                ThdCome();
                                cnt--;
                            }
                        }

                        if (StopTag) break;
                        // The wait still follows the final call, so with Interval 100 and
                        // ExecCount 2 the thread ends about 100 ms after the second call.
                        QuickSleep(_Interval);
                        if (cnt == 0) break;
                    }
                    break;
            }
        }
    }
}
