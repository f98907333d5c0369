using System.Threading;

namespace belmedex
{
    /// <summary>
    /// Runs one handler on several threads at once, passing each call its own index and the thread
    /// count.
    /// </summary>
    public class MultiThread
    {
        public delegate void ThreadHandler(int threadIndex, int threadCount);

        readonly int threadCount;

        static readonly int minThreads;
        /// <summary>
        /// Reads the thread pool's minimum worker count once per process; it sets the upper bound
        /// on threadCount.
        /// </summary>
        static MultiThread()
        {
            int maxThreadsCount;

            ThreadPool.GetMinThreads(out minThreads, out maxThreadsCount);
        }

        public MultiThread(int MaxThreadsCount)
        {
            // Example: with 8 pool threads, a request for 4 gives 4 and a request for 20 gives 8.
            threadCount = (MaxThreadsCount < minThreads) ? MaxThreadsCount : minThreads;
        }

        public MultiThread(int MinThreadsCount, int MaxThreadsCount)
        {
            // A minimum larger than the maximum is reset to 1, and any remaining minimum above the
            // cap wins.
            if (MinThreadsCount > MaxThreadsCount)
                MinThreadsCount = 1;
            threadCount = (MaxThreadsCount < minThreads) ? MaxThreadsCount : minThreads;
            if (MinThreadsCount > threadCount)
                threadCount = MinThreadsCount;
        }

        public MultiThread(int MaxThreadsCount, ThreadHandler handler) : this(MaxThreadsCount)
            {
                Run(handler);
            }

        public MultiThread(int MinThreadsCount, int MaxThreadsCount, ThreadHandler handler)
            : this(MinThreadsCount,MaxThreadsCount)
        {
            Run(handler);
        }

        public static void RunThreads(int MaxThreadsCount, ThreadHandler handler)
        {
            new MultiThread(MaxThreadsCount, handler);
        }

        public void Run(ThreadHandler handler)
        {
            // Always starts 10 dedicated threads and passes 10 as the count, whatever ThreadCount
            // holds. It returns only after every thread has joined.
            Thread[] threads = new Thread[10];
            for(int i = 0; i < 10; i++)
            {
                threads[i] = new Thread(delegate(object tn)
                {
                    handler((int)tn, 10);
                });
                threads[i].Start(i);
            }
            for(int i = 0; i < 10; i++)
            {
                threads[i].Join();
            }
        }

        public int ThreadCount { get { return threadCount; } }
      
    }
}
