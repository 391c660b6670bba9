// Stand-in for the flash-programming main frame that loads the components. It does the host's part
// and no more: it loads a component, hands it the frame interfaces (output goes to standard output),
// and for each job does what the main frame, the dialog framework and the user would, then prints
// what came back. Usage: Host.exe JOB [INPUT FILES...]; jobs g1-g5 (001_part), e1-e5 (002_part),
// s1-s13 (003_part).
using System;

internal static unsafe partial class Program
{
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
}
