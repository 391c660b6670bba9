// Stand-in for the flash-programming main frame that loads the components. It does the host's part
// and no more: it loads a component, hands it the frame interfaces (output goes to standard output),
// and for each job does what the main frame, the dialog framework and the user would, then prints
// what came back. Usage: Host.exe JOB [INPUT FILES...]; jobs g1-g5 (001_part), e1-e5 (002_part),
// s1-s13 (003_part).
using System;
using System.IO;
using System.Runtime.InteropServices;

internal unsafe delegate void ArchiveBody(CArchive* ar);

internal static unsafe partial class Program
{
    [DllImport("winstub")] private static extern void* File_Construct(CFile* file);
    [DllImport("winstub")] private static extern int File_Open(CFile* file, char* name, uint flags, void* exc);
    [DllImport("winstub")] private static extern void File_Close(CFile* file);
    [DllImport("winstub")] private static extern void* Archive_Construct(CArchive* ar, CFile* file, uint mode, int bufSize, void* buf);
    [DllImport("winstub")] private static extern void Archive_Close(CArchive* ar);

    private static int Main(string[] args)
    {
        Stub.Init();
        if (args.Length == 0)
        {
            Console.WriteLine("usage: Host.exe JOB [INPUT FILES...]");
            return 2;
        }
        string job = args[0].ToLowerInvariant();
        string[] inputs = new string[args.Length - 1];
        Array.Copy(args, 1, inputs, 0, inputs.Length);
        try
        {
            switch (job[0])
            {
                case 'g': return GenericQueryJobs.Run(job, inputs);
                case 'e': return EmulatorLinkJobs.Run(job, inputs);
                case 's': return SetupJobs.Run(job, inputs);
            }
        }
        catch (CException e)
        {
            Console.WriteLine("exception: " + e.Message);
            return 1;
        }
        Console.WriteLine("unknown job " + job);
        return 2;
    }

    /// <summary>The frame's output interface: every text a component outputs goes to standard output.</summary>
    internal static IF_MainFrameOutput* NewOutput()
    {
        var output = (IF_MainFrameOutput*)Stub.New((uint)sizeof(IF_MainFrameOutput));
        output->pfnOutputText = (delegate*<IF_MainFrameOutput*, char*, void>)&WriteOutput;
        return output;
    }

    internal static IF_MainFrameAddin* NewAddin()
    {
        var addin = (IF_MainFrameAddin*)Stub.New((uint)sizeof(IF_MainFrameAddin));
        addin->pfnNotify = (delegate*<IF_MainFrameAddin*, char*, void*, void>)&Notify;
        return addin;
    }

    private static void WriteOutput(IF_MainFrameOutput* self, char* text) => Console.WriteLine("output: " + new string(text));
    private static void Notify(IF_MainFrameAddin* self, char* what, void* data) => Console.WriteLine("notify: " + new string(what));

    /// <summary>
    /// A component's objects stored through an archive on a new file (STORE), loaded back (LOAD), then
    /// loaded from the file cut short by one byte, which raises the end-of-file archive exception.
    /// </summary>
    internal static void StoreLoadAndCut(string stored, ArchiveBody store, ArchiveBody load, Action<string> add)
    {
        string path = Path.GetTempFileName(), cut = path + ".cut";
        try
        {
            WithArchive(path, false, store);
            byte[] bytes = File.ReadAllBytes(path);
            add("stored: " + stored + ", " + bytes.Length + " bytes");
            WithArchive(path, true, load);
            Array.Resize(ref bytes, bytes.Length - 1);
            File.WriteAllBytes(cut, bytes);
            add("loading the file cut short by one byte:");
            try
            {
                WithArchive(cut, true, load);
            }
            catch (CArchiveException e)
            {
                add("CArchiveException cause " + e.m_cause + (e.m_cause == Stub.EndOfFile ? " (end of file)" : ""));
            }
        }
        finally
        {
            File.Delete(path);
            File.Delete(cut);
        }
    }

    /// <summary>An archive on the file PATH (CArchive::load or store), closed with its file after BODY.</summary>
    private static void WithArchive(string path, bool load, ArchiveBody body)
    {
        var file = (CFile*)Stub.New((uint)sizeof(CFile));
        File_Construct(file);
        // modeRead 0; modeCreate | modeWrite 0x1001. CArchive::load 1, store 0.
        if (File_Open(file, Stub.Wide(path), load ? 0U : 0x1001U, null) == 0) throw new IOException("cannot open " + path);
        var ar = (CArchive*)Stub.New((uint)sizeof(CArchive));
        Archive_Construct(ar, file, load ? 1U : 0U, 4096, null);
        try
        {
            body(ar);
        }
        finally
        {
            Archive_Close(ar);
            File_Close(file);
        }
    }
}
