// Stand-in for MFC's worker threads: AfxBeginThread runs the controlling function on a new managed
// thread; JoinThreads lets the host wait for every thread started so far. And for MFC's message map
// macros (BEGIN_MESSAGE_MAP, ON_WM_…, END_MESSAGE_MAP): a class's map, made once in the low arena.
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

public static unsafe class AfxMessageMap
{
    public static AFX_MSGMAP_ENTRY Entry(uint nMessage, uint nCode, uint nID, void* pfn) =>
        new AFX_MSGMAP_ENTRY { nMessage = nMessage, nCode = nCode, nID = nID, nLastID = nID, pfn = pfn };

    /// <summary>
    /// A class's message map, made once: entries (message, code, id range, handler) ending in an
    /// empty one. nSig stays 0: a handler is called with its own signature.
    /// </summary>
    public static AFX_MSGMAP* MessageMap(ref AFX_MSGMAP* map, params AFX_MSGMAP_ENTRY[] handlers)
    {
        if (map == null)
        {
            var entries = (AFX_MSGMAP_ENTRY*)Stub.New((uint)((handlers.Length + 1) * sizeof(AFX_MSGMAP_ENTRY)));
            for (int i = 0; i < handlers.Length; i++)
            {
                entries[i] = handlers[i];
            }
            var msgMap = (AFX_MSGMAP*)Stub.New((uint)sizeof(AFX_MSGMAP));
            msgMap->lpEntries = (uint)entries;
            map = msgMap;
        }
        return map;
    }
}
