using System.Runtime.InteropServices;
using System.Text;
using static AfxMessageMap;

// The query dialog's missing members (construction, initialisation, the run of the steps) and the
// option dialog's, with the imports they and the first commit's code call.
internal unsafe partial class Module1
{
    // The dialogs' template ids: the first commit does not carry them; these are this build's.
    internal const uint IDD_QUERY_GENERIC_DEVICE = 3100U;
    internal const uint IDD_SELECT_GENERIC_OPTION = 3114U;
    internal const uint WM_TIMER = 0x0113U;

    [DllImport("USER32.dll", EntryPoint = "SetTimer", CallingConvention = CallingConvention.StdCall)]
    internal static extern uint SetTimer(HWND__* p0, uint p1, uint p2, void* p3);

    // The query dialog's message map: its timer (WM_TIMER) goes to QueryDialogOnTimer.
    private static AFX_MSGMAP* s_queryDialogMessageMap;

    internal static AFX_MSGMAP* QueryDialogGetThisMessageMap() => MessageMap(ref s_queryDialogMessageMap,
        Entry(WM_TIMER, 0U, 0U, (void*)(delegate*<CQueryGenericDeviceDialog*, uint, void>)&QueryDialogOnTimer));

    /// <summary>The main frame hands the query dialog the open port of the device in boot mode.</summary>
    internal static CQueryGenericDeviceDialog* ConstructQueryDialog(CQueryGenericDeviceDialog* p, void* hPort, CWnd* pParent)
    {
        Module1.ConstructDialog((CDialog*)p, IDD_QUERY_GENERIC_DEVICE, pParent);
        ConstructBootCmd(&p->m_BootCmd);
        p->m_BootCmd.m_hPort = hPort;
        p->m_pBoldFont = null;
        p->m_bThreadBusy = 0;
        p->m_bCancelRequested = 0;
        return p;
    }

    /// <summary>
    /// Makes the bold font the steps' labels take (the dialog's font at weight 700) and starts the
    /// worker that runs the query.
    /// </summary>
    internal static int QueryDialogOnInitDialog(CQueryGenericDeviceDialog* p)
    {
        Module1.DialogOnInitDialog((CDialog*)p);
        HWND__* hWnd = ((CWnd*)p)->m_hWnd;
        var lf = (tagLOGFONTW*)Module1.@new((uint)sizeof(tagLOGFONTW));
        // 49 is WM_GETFONT: the dialog's own font, which the bold one copies.
        Module1.GetObjectW((void*)(uint)Module1.SendMessageW(hWnd, 49U, 0U, 0), sizeof(tagLOGFONTW), lf);
        lf->lfWeight = 700;
        var font = (CFont*)Module1.@new((uint)sizeof(CFont));
        Module1.AttachGdiObject((CGdiObject*)font, Module1.CreateFontIndirectW(lf));
        Module1.delete(lf);
        p->m_pBoldFont = font;
        Afx.AfxBeginThread(&GenericQueryWorkerThread, p);
        return 1;
    }

    private static readonly string[] s_stepNames =
    {
        "Device code", "Clock mode", "Multiplication ratio", "Clock frequency", "Clock type", "User boot area",
        "User area", "Data area existence", "Data area", "Erase block", "Line size", "Programming size",
    };

    private static int RunStep(int i, CQueryGenericDeviceDialog* p, byte** data, uint* size) => i switch
    {
        0 => QueryDeviceCode(p, data, size),
        1 => QueryClockMode(p, data, size),
        2 => QueryMultiplicationRatio(p, data, size),
        3 => QueryClockFrequency(p, data, size),
        4 => QueryClockType(p, data, size),
        5 => QueryUserBootArea(p, data, size),
        6 => QueryUserArea(p, data, size),
        7 => QueryDataAreaExistence(p, data, size),
        8 => QueryDataArea(p, data, size),
        9 => QueryEraseBlock(p, data, size),
        10 => QueryLineSize(p, data, size),
        _ => QueryProgrammingSize(p, data, size),
    };

    /// <summary>
    /// Runs the steps in order, handing each one's data to the frame's output. It stops at a step
    /// that fails (the step has set its failure bitmap) or once cancel is requested, returning 0;
    /// after the last step the device information picture gets the success bitmap and it returns 1.
    /// </summary>
    internal static int RunQuery(CQueryGenericDeviceDialog* p)
    {
        byte* data = null;
        uint size = 0;
        int result = 1;
        for (int i = 0; i < s_stepNames.Length; i++)
        {
            if (RunStep(i, p, &data, &size) == 0)
            {
                result = 0;
                break;
            }
            var text = new StringBuilder(s_stepNames[i]).Append(':');
            for (uint j = 0; j < size; j++)
            {
                text.Append(' ').Append(data[j].ToString("X2"));
            }
            IF_MainFrameOutput* output = g_pContext->m_pMainFrameOutput;
            fixed (char* t = text.ToString())
            {
                IF_MainFrameOutput.OutputText(output, t);
            }
            if (p->m_bCancelRequested != 0)
            {
                result = 0;
                break;
            }
        }
        if (result != 0)
        {
            UpdateStep(p, 0U, 3105U, 1);
        }
        return result;
    }

    internal static CSelectGenericOptionDialog* ConstructSelectDialog(CSelectGenericOptionDialog* p, CSelectionItem** ppItems, int nItems, CWnd* pParent)
    {
        Module1.ConstructDialog((CDialog*)p, IDD_SELECT_GENERIC_OPTION, pParent);
        p->m_ppItems = ppItems;
        p->m_nItems = nItems;
        p->m_pSelected = null;
        return p;
    }

    /// <summary>Lists the options (4-byte slots) in the combo box and selects the first.</summary>
    internal static int SelectDialogOnInitDialog(CSelectGenericOptionDialog* p)
    {
        Module1.DialogOnInitDialog((CDialog*)p);
        HWND__* hCombo = p->m_cbOption.wnd.m_hWnd;
        for (int i = 0; i < p->m_nItems; i++)
        {
            var item = (CSelectionItem*)((uint*)p->m_ppItems)[i];
            // 323 is CB_ADDSTRING and 337 CB_SETITEMDATA: each entry keeps its item; 334 below is CB_SETCURSEL.
            int index = Module1.SendMessageW(hCombo, 323U, 0U, (int)Module1.GetString((ATL.CSimpleStringT*)&item->m_strName));
            Module1.SendMessageW(hCombo, 337U, (uint)index, (int)item);
        }
        Module1.SendMessageW(hCombo, 334U, 0U, 0);
        return 1;
    }

    /// <summary>Keeps the item of the selected entry (none when nothing is selected) and ends with IDOK.</summary>
    internal static void SelectDialogOnOK(CSelectGenericOptionDialog* p)
    {
        HWND__* hCombo = p->m_cbOption.wnd.m_hWnd;
        // 327 is CB_GETCURSEL and 336 CB_GETITEMDATA.
        int index = Module1.SendMessageW(hCombo, 327U, 0U, 0);
        p->m_pSelected = index < 0 ? null : (CSelectionItem*)(uint)Module1.SendMessageW(hCombo, 336U, (uint)index, 0);
        Module1.DialogOnOK((CDialog*)p);
    }
}
