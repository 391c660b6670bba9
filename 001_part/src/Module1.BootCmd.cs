using System.Runtime.InteropServices;

// The boot commands: each inquiry sends its command to the device in boot mode on the port the
// boot command object holds, and hands back the data of the device's answer.
// Framing (this build's): a command is its code and a checksum byte that brings the frame's sum to
// 0 (mod 256); the device answers with the code, the size of the data, the data and a checksum, or,
// when it has no answer, with the code + 0x80 and a checksum.
internal unsafe partial class Module1
{
    [DllImport("KERNEL32.dll", EntryPoint = "WriteFile", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    internal static extern int WriteFile(void* hFile, void* lpBuffer, uint nNumberOfBytesToWrite, uint* lpNumberOfBytesWritten, void* lpOverlapped);

    [DllImport("KERNEL32.dll", EntryPoint = "ReadFile", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    internal static extern int ReadFile(void* hFile, void* lpBuffer, uint nNumberOfBytesToRead, uint* lpNumberOfBytesRead, void* lpOverlapped);

    /// <summary>
    /// Sends the command and reads the answer. Returns 1 with *ppRxData pointing at the answer's
    /// data (kept in the command object until the next inquiry) and *pdwRxDataSize its size, or 0
    /// when the device does not answer the command or the answer is broken.
    /// </summary>
    internal static int BootCmdInquiry(CGenericBootCmd* p, byte bCommand, byte** ppRxData, uint* pdwRxDataSize)
    {
        var frame = (byte*)Module1.@new(258U);
        var transferred = (uint*)Module1.@new(4U);
        frame[0] = bCommand;
        frame[1] = (byte)(0 - bCommand);
        int result = 0;
        if (WriteFile(p->m_hPort, frame, 2U, transferred, null) != 0 && *transferred == 2U
            && ReadFile(p->m_hPort, frame, 2U, transferred, null) != 0 && *transferred == 2U && frame[0] == bCommand)
        {
            uint size = frame[1];
            if (ReadFile(p->m_hPort, frame + 2, size + 1U, transferred, null) != 0 && *transferred == size + 1U)
            {
                byte sum = 0;
                for (uint i = 0; i < size + 3U; i++)
                {
                    sum += frame[i];
                }
                if (sum == 0)
                {
                    Module1.delete(p->m_pRxBuffer);
                    p->m_pRxBuffer = (byte*)Module1.@new(size + 1U);
                    for (uint i = 0; i < size; i++)
                    {
                        p->m_pRxBuffer[i] = frame[2 + i];
                    }
                    *ppRxData = p->m_pRxBuffer;
                    *pdwRxDataSize = size;
                    result = 1;
                }
            }
        }
        Module1.delete(frame);
        Module1.delete(transferred);
        return result;
    }

    // The query passes 0 for both middle arguments; the inquiries take them and have no use for them.
    internal static int DeviceCodeInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x01, ppRxData, pdwRxDataSize);
    internal static int ClockModeInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x02, ppRxData, pdwRxDataSize);
    internal static int MultiplicationRatioInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x03, ppRxData, pdwRxDataSize);
    internal static int ClockFrequencyInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x04, ppRxData, pdwRxDataSize);
    internal static int ClockTypeInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x05, ppRxData, pdwRxDataSize);
    internal static int UserBootAreaInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x06, ppRxData, pdwRxDataSize);
    internal static int UserAreaInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x07, ppRxData, pdwRxDataSize);
    internal static int DataAreaExistenceInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x08, ppRxData, pdwRxDataSize);
    internal static int DataAreaInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x09, ppRxData, pdwRxDataSize);
    internal static int EraseBlockInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x0A, ppRxData, pdwRxDataSize);
    internal static int LineSizeInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x0B, ppRxData, pdwRxDataSize);
    internal static int ProgrammingSizeInquiry(CGenericBootCmd* p, int nReserved, uint dwReserved, byte** ppRxData, uint* pdwRxDataSize) => BootCmdInquiry(p, 0x0C, ppRxData, pdwRxDataSize);
}
