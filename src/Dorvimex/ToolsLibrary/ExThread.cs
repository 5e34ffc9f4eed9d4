using System;
using System.Threading;

namespace Dorvimex.ToolsLibrary
{
    /// <summary>
    /// Worker thread base: StartThread runs RunLoopStep on a new background thread while
    /// isRunning stays set; a one-shot step clears isRunning itself.
    /// </summary>
    public abstract class ExThread
    {
        public delegate void OnFinishDelegate();

        protected volatile bool isRunning;

        private readonly string name;
        private Thread thread;

        protected ExThread(string name)
        {
            this.name = name;
        }

        protected abstract void RunLoopStep();

        /// <summary>
        /// Starts a new thread on each call, so a stopped object can be started again.
        /// </summary>
        public void StartThread()
        {
            isRunning = true;
            thread = new Thread(Run) { Name = name, IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Waits a bounded time for the step to end, so a worker that invokes onto the calling UI
        /// thread cannot deadlock it.
        /// </summary>
        public void StopThread()
        {
            isRunning = false;
            Thread t = thread;
            if (t != null && t != Thread.CurrentThread)
                t.Join(2000);
        }

        public void WaitUntilEnd()
        {
            Thread t = thread;
            if (t != null && t != Thread.CurrentThread)
                t.Join();
        }

        private void Run()
        {
            try
            {
                while (isRunning)
                    RunLoopStep();
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger("Mainlog").Error(name, ex);
            }
            isRunning = false;
        }
    }
}
