extern alias Part3;
// The host's side of the 003_part wizard and dialog jobs (the setup component), as the main frame, the
// dialog framework and the user would do them:
//   s3 WIZARD  the project wizard: the sheet and its communication, clock, baud rate, pin settings and
//              power pages, each created, exchanged, initialised and activated in turn; "clock HZ
//              MULTIPLIER" is the baud rate page's clock, "rate BPS" lines the rates it lists (each
//              picked in turn), "pins DIRECTION SETTING" (hex) the pin settings page's masks, "power A B
//              C" the boxes 3077 3079 3081 as the user leaves them on the power page
//   s4 PINS    the pin settings dialog and page: "masks DIRECTION SETTING" (hex) are shown, "toggle ID"
//              lines are the boxes the user clicks, then OK
//   s5 POWER   the power dialog and page: a line "A B C" a case, the boxes 3077 3079 3081 as the user
//              leaves them before 3077's click reaches the dialog
//   s6 ENDIAN  the endian mode dialog: a line "FLAG ID" a case, the flag it starts with and the radio
//              button the user picks, then OK
//   s7 KEYS    the hex edit: a line "hex KEYS" or "any KEYS" a case, the mode and the keys typed (\b is
//              Backspace)
// Pages and dialogs are the component's objects, built on MFC's base constructors (the stand-in has no
// dialog templates: windows get id 0); their windows take their messages through the component's
// message maps (Stub_SetMessageMap, what the virtual GetMessageMap gives MFC).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using M = Part3::Module1;
using WizSheet = Part3::CWizSheet;
using CommunicationPage = Part3::CWizPageCommunication;
using ClockPage = Part3::CWizPageClock;
using BaudratePage = Part3::CWizPageBaudrate;
using PinSettingsPage = Part3::CWizPagePinSettings;
using PowerPage = Part3::CWizPagePower;
using PinSettingsDialog = Part3::CPinSettingsDialog;
using PowerDialog = Part3::CPowerDialog;
using EndianModeDialog = Part3::CEndianModeDialog;
using HexEdit = Part3::CHexEdit;

public static unsafe class SetupWizardJobs
{
    private const uint WM_CHAR = 0x0102, WM_COMMAND = 0x0111, WM_KICKIDLE = 0x036A, BM_GETCHECK = 0x00F0,
        EM_GETLIMITTEXT = 0x00D5, CB_SETITEMDATA = 0x0151, PSM_SETCURSEL = 0x0465;
    private const uint PSWIZB_BACK = 1, PSWIZB_NEXT = 2, PSWIZB_FINISH = 4;
    // the edit box of the host's dialog that the hex edit takes over
    private const int IDC_HEX = 1000;

    [DllImport("winstub")] private static extern void* Dialog_Construct(void* dialog, uint id, void* parent);
    [DllImport("winstub")] private static extern int Dialog_Create(void* dialog, char* template, void* parent);
    [DllImport("winstub")] private static extern void DDX_Control(CDataExchange* dx, int id, void* control);
    [DllImport("winstub")] private static extern void Wnd_CheckDlgButton(void* wnd, int id, uint check);

    private static uint Hex(string s) => uint.Parse(s, NumberStyles.HexNumber);
    private static void* Hwnd(void* wnd) => ((CWnd*)wnd)->m_hWnd;

    /// <summary>A dialog or page object of SIZE, built on its MFC base, with its window (a child of PARENT's).</summary>
    private static void* NewWindow(int size, void* parent, void* messageMap)
    {
        void* wnd = Stub.New((uint)size);
        Dialog_Construct(wnd, 0, parent);
        Dialog_Create(wnd, null, parent);
        if (messageMap != null) Stub.Stub_SetMessageMap(Hwnd(wnd), messageMap);
        return wnd;
    }

    private static void* NewPage(int size, void* sheet)
    {
        var page = (CPropertyPage*)Stub.New((uint)size);
        M.ConstructPropertyPage(page, 0, 0, 0);
        Dialog_Create(page, null, sheet);
        return page;
    }

    /// <summary>The framework's UpdateData(FALSE), which the base OnInitDialog runs first.</summary>
    private static CDataExchange* Exchange(void* wnd)
    {
        var dx = (CDataExchange*)Stub.New((uint)sizeof(CDataExchange));
        dx->m_pDlgWnd = (CWnd*)wnd;
        return dx;
    }

    private static string Bound(void* page, params int[] idsAndOffsets)
    {
        var ids = new List<string>();
        bool all = true;
        for (int i = 0; i < idsAndOffsets.Length; i += 2)
        {
            void* control = ((CWnd*)((byte*)page + idsAndOffsets[i + 1]))->m_hWnd;
            all &= control != null && control == Stub.GetDlgItem(Hwnd(page), idsAndOffsets[i]);
            ids.Add(idsAndOffsets[i].ToString());
        }
        return (ids.Count > 1 ? "controls " : "control ") + string.Join(" ", ids) + (all ? " bound" : " not bound");
    }

    private static int Check(void* wnd, int id)
    {
        void* control = Stub.GetDlgItem(Hwnd(wnd), id);
        return control == null ? 0 : Stub.SendMessageW(control, BM_GETCHECK, 0, 0);
    }

    private static string Boxes(void* wnd)
    {
        string Run(int first) => string.Concat(Enumerable.Range(first, 7).Select(id => Check(wnd, id)));
        return "boxes 3002-3008 " + Run(3002) + ", 3009-3015 " + Run(3009);
    }

    private static string Button(void* wnd, int id)
    {
        void* control = Stub.GetDlgItem(Hwnd(wnd), id);
        return id + (control != null && Stub.IsWindowEnabled(control) != 0 ? " enabled" : " disabled");
    }

    private static string OnOff(int check) => check != 0 ? "on" : "off";

    /// <summary>The user leaves 3079 and 3081 as given and clicks 3077 into its state; the box tells its dialog.</summary>
    private static string ClickPower(void* wnd, uint[] boxes)
    {
        Wnd_CheckDlgButton(wnd, 3079, boxes[1]);
        Wnd_CheckDlgButton(wnd, 3081, boxes[2]);
        Wnd_CheckDlgButton(wnd, 3077, boxes[0]);
        Stub.SendMessageW(Hwnd(wnd), WM_COMMAND, 3077, (int)Stub.GetDlgItem(Hwnd(wnd), 3077));
        return "3077 " + OnOff((int)boxes[0]) + ", 3079 " + OnOff((int)boxes[1]) + ", 3081 " + OnOff((int)boxes[2]) + " -> " +
            Button(wnd, 3057) + "; " + Button(wnd, 3079) + ", " + OnOff(Check(wnd, 3079)) + "; " + Button(wnd, 3081) + ", " + OnOff(Check(wnd, 3081));
    }

    private static string WizardButtons(void* sheet)
    {
        string State(int id) => Stub.IsWindowEnabled(Stub.GetDlgItem(Hwnd(sheet), id)) != 0 ? "on" : "off";
        return "wizard buttons: Back " + State(0x3023) + ", Next " + State(0x3024) + ", Finish " + State(0x3025);
    }

    /// <summary>The page becomes the sheet's current page; the sheet's idle message and the page's wizard buttons follow.</summary>
    private static string Activate(void* sheet, void* page, uint buttons)
    {
        Stub.SendMessageW(Hwnd(sheet), PSM_SETCURSEL, 0, (int)Hwnd(page));
        int idle = Stub.SendMessageW(Hwnd(sheet), WM_KICKIDLE, 0, 0);
        M.SetWizardButtons((CPropertySheet*)sheet, buttons);
        return "  kick idle 0 relayed to the page: " + idle + "; " + WizardButtons(sheet);
    }

    /// <summary>S3: the wizard sheet and its five pages, activated in turn.</summary>
    public static List<string> Wizard(string file)
    {
        var lines = new List<string>();
        double clock = 0;
        int multiplier = 0;
        var rates = new List<uint>();
        uint direction = 0, setting = 0;
        var power = new uint[3];
        foreach (string[] f in SetupJobs.Lines(file))
        {
            switch (f[0])
            {
                case "clock": clock = double.Parse(f[1], CultureInfo.InvariantCulture); multiplier = int.Parse(f[2]); break;
                case "rate": rates.Add(uint.Parse(f[1])); break;
                case "pins": direction = Hex(f[1]); setting = Hex(f[2]); break;
                case "power": power = f.Skip(1).Select(uint.Parse).ToArray(); break;
            }
        }
        var sheet = (WizSheet*)NewWindow(sizeof(WizSheet), null, null);
        Stub.Stub_SetMessageMap(Hwnd(sheet), M.GetWizSheetMessageMap(sheet));
        string idle = string.Join(" ", Enumerable.Range(0, 4).Select(n => Stub.SendMessageW(Hwnd(sheet), WM_KICKIDLE, 0, n)));
        lines.Add("sheet: OnInitDialog " + M.WizSheetOnInitDialog(sheet) + "; kick idle with no page active, idle count 0 1 2 3: " + idle);

        var communication = (CommunicationPage*)NewPage(sizeof(CommunicationPage), sheet);
        Stub.Stub_SetMessageMap(Hwnd(communication), M.GetCommunicationPageMessageMap(communication));
        M.CommunicationPageDoDataExchange(communication, Exchange(communication));
        M.CommunicationPageOnInitDialog(communication);
        lines.Add("communication page: " + Bound(communication, 3114, 168, 3001, 284, 3055, 400, 3119, 524) +
            "; parent sheet " + (*(uint*)((byte*)communication + 516) == (uint)sheet ? "kept" : "lost") +
            "; OnSetActive " + M.CommunicationPageOnSetActive(communication) + ", flag " + *(int*)((byte*)communication + 520));
        lines.Add(Activate(sheet, communication, PSWIZB_NEXT));

        var clockPage = (ClockPage*)NewPage(sizeof(ClockPage), sheet);
        Stub.Stub_SetMessageMap(Hwnd(clockPage), M.GetClockPageMessageMap(clockPage));
        M.ClockPageDoDataExchange(clockPage, Exchange(clockPage));
        lines.Add("clock page: " + Bound(clockPage, 3041, 168, 3107, 284, 3109, 400, 3113, 632, 3112, 516, 3128, 748) +
            "; OnSetActive " + M.ClockPageOnSetActive(clockPage) + ", flag " + *(int*)((byte*)clockPage + 868));
        lines.Add(Activate(sheet, clockPage, PSWIZB_BACK | PSWIZB_NEXT));

        var baudrate = (BaudratePage*)NewPage(sizeof(BaudratePage), sheet);
        Stub.Stub_SetMessageMap(Hwnd(baudrate), M.GetBaudratePageMessageMap(baudrate));
        M.BaudratePageDoDataExchange(baudrate, Exchange(baudrate));
        lines.Add("baud rate page: " + Bound(baudrate, 3115, 168) +
            "; OnSetActive " + M.BaudratePageOnSetActive(baudrate) + ", flag " + *(int*)((byte*)baudrate + 288));
        lines.Add(Activate(sheet, baudrate, PSWIZB_BACK | PSWIZB_NEXT));
        // the clock the clock page gave, and the rates the page lists in 3115 with each rate as its data
        *(double*)((byte*)baudrate + 328) = clock;
        *(int*)((byte*)baudrate + 296) = multiplier;
        var combo = (CComboBox*)((byte*)baudrate + 168);
        foreach (uint rate in rates)
        {
            int index = M.ComboAddString(combo, Stub.Wide(rate.ToString()));
            Stub.SendMessageW(((CWnd*)combo)->m_hWnd, CB_SETITEMDATA, (uint)index, (int)rate);
        }
        lines.Add("  clock " + clock.ToString(CultureInfo.InvariantCulture) + " Hz, multiplier " + multiplier + "; rates listed in 3115: " + string.Join(" ", rates));
        for (int i = 0; i < rates.Count; i++)
        {
            M.ComboSetCurSel(combo, i);
            uint rate = M.ComboGetItemData(combo, M.ComboGetCurSel(combo));
            double error;
            lines.Add("  " + rate + " bps: " + (M.CalculateBaudrateError(baudrate, rate, &error) != 0
                ? "error " + error.ToString("0.00", CultureInfo.InvariantCulture) + " %" : "not possible"));
        }

        var pins = (PinSettingsPage*)NewPage(sizeof(PinSettingsPage), sheet);
        Stub.Stub_SetMessageMap(Hwnd(pins), M.GetPinSettingsPageMessageMap(pins));
        M.PinSettingsPageDoDataExchange(pins, Exchange(pins));
        M.PinSettingsPageOnInitDialog(pins);
        M.SetPageModeDirection(pins, direction);
        M.SetPageModeSetting(pins, setting);
        lines.Add("pin settings page: OnSetActive " + M.PinSettingsPageOnSetActive(pins) + ", flag " + *(int*)((byte*)pins + 172) +
            "; direction " + direction.ToString("X2") + ", setting " + setting.ToString("X2") + ": " + Boxes(pins));
        lines.Add(Activate(sheet, pins, PSWIZB_BACK | PSWIZB_NEXT));

        var powerPage = (PowerPage*)NewPage(sizeof(PowerPage), sheet);
        Stub.Stub_SetMessageMap(Hwnd(powerPage), M.GetPowerPageMessageMap(powerPage));
        M.PowerPageDoDataExchange(powerPage, Exchange(powerPage));
        M.PowerPageOnInitDialog(powerPage);
        lines.Add("power page: OnSetActive " + M.PowerPageOnSetActive(powerPage) + ", flag " + *(int*)((byte*)powerPage + 172) + "; " + ClickPower(powerPage, power));
        lines.Add(Activate(sheet, powerPage, PSWIZB_BACK | PSWIZB_FINISH));
        return lines;
    }

    /// <summary>S4: the pin settings dialog shows the masks, the user toggles boxes, OK rebuilds them; the page shows them too.</summary>
    public static List<string> PinSettings(string file)
    {
        var lines = new List<string>();
        uint direction = 0, setting = 0;
        var toggles = new List<int>();
        foreach (string[] f in SetupJobs.Lines(file))
        {
            if (f[0] == "masks") { direction = Hex(f[1]); setting = Hex(f[2]); }
            else if (f[0] == "toggle") toggles.Add(int.Parse(f[1]));
        }
        var dialog = (PinSettingsDialog*)NewWindow(sizeof(PinSettingsDialog), null, null);
        Stub.Stub_SetMessageMap(Hwnd(dialog), M.GetPinSettingsDialogMessageMap(dialog));
        M.SetDialogModeDirection(dialog, direction);
        M.SetDialogModeSetting(dialog, setting);
        lines.Add("pin settings dialog, direction " + direction.ToString("X2") + ", setting " + setting.ToString("X2") + ": " + Boxes(dialog));
        foreach (int id in toggles) Wnd_CheckDlgButton(dialog, id, Check(dialog, id) != 0 ? 0u : 1u);
        lines.Add("  the user toggles " + string.Join(" ", toggles) + ": " + Boxes(dialog));
        M.PinSettingsDialogOnOK(dialog);
        lines.Add("  OK: direction " + (*(uint*)((byte*)dialog + 152)).ToString("X2") + ", setting " + (*(uint*)((byte*)dialog + 156)).ToString("X2") +
            ", dialog ended with " + Stub.Stub_DialogResult(Hwnd(dialog)));
        var page = (PinSettingsPage*)NewPage(sizeof(PinSettingsPage), null);
        M.SetPageModeDirection(page, direction);
        M.SetPageModeSetting(page, setting);
        lines.Add("pin settings page, direction " + direction.ToString("X2") + ", setting " + setting.ToString("X2") + ": " + Boxes(page));
        return lines;
    }

    /// <summary>S5: for each case, the power dialog and the power page after the user's click on 3077.</summary>
    public static List<string> Power(string file)
    {
        var lines = new List<string>();
        foreach (string[] f in SetupJobs.Lines(file))
        {
            uint[] boxes = f.Select(uint.Parse).ToArray();
            var dialog = (PowerDialog*)NewWindow(sizeof(PowerDialog), null, null);
            Stub.Stub_SetMessageMap(Hwnd(dialog), M.GetPowerDialogMessageMap(dialog));
            lines.Add("power dialog: " + ClickPower(dialog, boxes));
            var page = (PowerPage*)NewPage(sizeof(PowerPage), null);
            Stub.Stub_SetMessageMap(Hwnd(page), M.GetPowerPageMessageMap(page));
            lines.Add("power page: " + ClickPower(page, boxes));
        }
        return lines;
    }

    /// <summary>S6: for each case, the endian mode dialog initialised from its flag, the user's pick, OK.</summary>
    public static List<string> EndianMode(string file)
    {
        var lines = new List<string>();
        foreach (string[] f in SetupJobs.Lines(file))
        {
            var dialog = (EndianModeDialog*)NewWindow(sizeof(EndianModeDialog), null, null);
            *(int*)((byte*)dialog + 148) = int.Parse(f[0]);
            M.EndianModeDialogDoDataExchange(dialog, Exchange(dialog));
            M.EndianModeDialogOnInitDialog(dialog);
            string init = "3141 " + OnOff(Check(dialog, 3141)) + ", 3142 " + OnOff(Check(dialog, 3142));
            int pick = int.Parse(f[1]);
            Wnd_CheckDlgButton(dialog, 3141, pick == 3141 ? 1u : 0u);
            Wnd_CheckDlgButton(dialog, 3142, pick == 3142 ? 1u : 0u);
            M.EndianModeDialogOnOK(dialog);
            lines.Add("flag " + f[0] + ": init " + init + "; the user picks " + pick + "; OK: flag " + *(int*)((byte*)dialog + 148) +
                ", dialog ended with " + Stub.Stub_DialogResult(Hwnd(dialog)));
        }
        return lines;
    }

    /// <summary>S7: for each case, a hex edit on the host's dialog in the given mode, the keys typed into it.</summary>
    public static List<string> HexKeys(string file)
    {
        var lines = new List<string>();
        foreach (string[] f in SetupJobs.Lines(file))
        {
            void* dialog = NewWindow(sizeof(CDialog), null, null);
            var edit = (HexEdit*)Stub.New((uint)sizeof(HexEdit));
            DDX_Control(Exchange(dialog), IDC_HEX, edit);
            void* hEdit = Hwnd(edit);
            Stub.Stub_SetMessageMap(hEdit, M.HexEditGetMessageMap(edit));
            M.SetHexOnly(edit, f[0] == "hex" ? 1 : 0);
            foreach (char key in f[1].Replace("\\b", "\b")) Stub.SendMessageW(hEdit, WM_CHAR, key, 1);
            int limit = Stub.SendMessageW(hEdit, EM_GETLIMITTEXT, 0, 0);
            lines.Add((f[0] == "hex" ? "hex only" : "any key") + ": " + (limit != 0 ? "text limit " + limit : "no text limit") +
                "; keys " + f[1] + " leave \"" + Stub.WindowText(hEdit) + "\"");
        }
        return lines;
    }
}
