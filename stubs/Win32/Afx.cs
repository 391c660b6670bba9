// Stand-in for MFC's worker threads: AfxBeginThread runs the controlling function on a new managed
// thread; JoinThreads lets the host wait for every thread started so far.
using System;
using System.Collections.Generic;
using System.Threading;

public static unsafe class Afx
{
    private static readonly List<Thread> s_threads = new List<Thread>();

    public static CWinThread* AfxBeginThread(delegate*<void*, uint> pfnThreadProc, void* pParam)
    {
        IntPtr proc = (IntPtr)pfnThreadProc, param = (IntPtr)pParam;
        var thread = new Thread(() => ((delegate*<void*, uint>)proc)((void*)param)) { IsBackground = true };
        lock (s_threads) s_threads.Add(thread);
        thread.Start();
        return (CWinThread*)Stub.New((uint)sizeof(CWinThread));
    }

    public static void JoinThreads()
    {
        Thread[] threads;
        lock (s_threads) { threads = s_threads.ToArray(); s_threads.Clear(); }
        foreach (var thread in threads) thread.Join();
    }
}
