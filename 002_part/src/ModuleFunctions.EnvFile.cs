internal partial class ModuleFunctions
{
    /// <summary>
    /// Loads the emulator settings file, an INI file whose [Env] section holds the twelve FPGA
    /// settings (key Fpga) and the two words of each mode entry (keys Mode0 and Mode1), numbers as
    /// wcstoul reads them. The file counts as loaded (first int 1) only when all of them are there.
    /// </summary>
    internal static unsafe int EnvFile_Load(CE1E20_EnvFile* t, char* _lpstrFileName)
    {
        int count;
        fixed (char* section = "Env", fpga = "Fpga", mode0 = "Mode0", mode1 = "Mode1")
        {
            count = EnvFile_ReadValues(_lpstrFileName, section, fpga, (uint*)((byte*)t + 8), 12)
                + EnvFile_ReadValues(_lpstrFileName, section, mode0, (uint*)((byte*)t + 56), 2)
                + EnvFile_ReadValues(_lpstrFileName, section, mode1, (uint*)((byte*)t + 64), 2);
        }
        *(int*)t = count == 16 ? 1 : 0;
        return *(int*)t;
    }

    /// <summary>Reads up to n numbers from one key into values; returns how many it read.</summary>
    private static unsafe int EnvFile_ReadValues(char* fileName, char* section, char* key, uint* values, int n)
    {
        char* text = (char*)NewArray(1024u);
        fixed (char* none = "")
        {
            GetPrivateProfileStringW(section, key, none, text, 512u, fileName);
        }
        char* next = text;
        int count = 0;
        while (count < n)
        {
            char* end;
            uint value = wcstoul(next, &end, 0);
            if (end == next)
            {
                break;
            }
            values[count++] = value;
            next = end;
        }
        DeleteArray(text);
        return count;
    }
}
