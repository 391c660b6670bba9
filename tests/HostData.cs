using System;
using System.IO;

/// <summary>The host jobs' input files, stubs/Host/data/PART/NAME, found from the test's folder upwards.</summary>
internal static class HostData
{
    public static string Path(string part, string name)
    {
        for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string path = System.IO.Path.Combine(dir.FullName, "stubs", "Host", "data", part, name);
            if (File.Exists(path)) return path;
        }
        throw new FileNotFoundException(name);
    }
}
