/*
 * Runs one handler at the same time on a fixed number of dedicated threads and blocks until all of
 * them finish. Each call receives its own index and the total count, so the handler can split the
 * work itself. The thread count is capped at the thread pool's minimum worker count, which the
 * static constructor reads once.
 */
using System.Threading;

namespace belmedex
{
    public class MultiThread
    {
        public delegate void ThreadHandler(int threadIndex, int threadCount);

        readonly int threadCount;

        static readonly int minThreads;
        static MultiThread()
        {
            int completionPortThreads;

            ThreadPool.GetMinThreads(out minThreads, out completionPortThreads);
        }

        public MultiThread(int MaxThreadsCount)
        {
            // Takes the smaller of the request and the pool minimum. With a pool minimum of 8, a
            // request of 16 gives 8 and a request of 4 gives 4. A request of 0 gives 0, and then
            // Run starts nothing.
            threadCount = (MaxThreadsCount < minThreads) ? MaxThreadsCount : minThreads;
        }

        public MultiThread(int MinThreadsCount, int MaxThreadsCount)
        {
            // If Min exceeds Max, Min is reset to 1. Min can then raise the count above the cap:
            // with a pool minimum of 4, (6, 10) gives 6, while (12, 10) gives 4.
            if (MinThreadsCount > MaxThreadsCount)
                MinThreadsCount = 1;
            threadCount = (MaxThreadsCount < minThreads) ? MaxThreadsCount : minThreads;
            if (MinThreadsCount > threadCount)
                threadCount = MinThreadsCount;
        }

        /// <summary>
        /// The constructors that take a handler run it at once and return only after every thread
        /// has finished.
        /// </summary>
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
            // Starts ThreadCount dedicated threads and passes ThreadCount as the count. It returns
            // only after every thread has joined.
            Thread[] threads = new Thread[threadCount];
            for(int i = 0; i < threadCount; i++)
            {
                // The index is passed through Start(i) rather than captured, because the loop
                // variable i changes before a thread reads it.
                threads[i] = new Thread(delegate(object tn)
                {
                    handler((int)tn, threadCount);
                });
                threads[i].Start(i);
            }
            for(int i = 0; i < threadCount; i++)
            {
                threads[i].Join();
            }
        }

        public int ThreadCount { get { return threadCount; } }
      
    }
}
