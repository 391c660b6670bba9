/*
 * Supplies the part's MFC plumbing and its small helpers. GetBasicInfoPropertyPageClass builds a
 * runtime class record in native memory on its first call and returns that same record afterwards.
 * Each message map getter hands MessageMap its own static slot along with the entries that route
 * window messages to handlers. The remaining code constructs the device area pages on their
 * templates and reports a page's changed state to its parent sheet. It also gathers the strings of
 * ticked tree items, reads memory area kinds and device function bits, and tears down the strings
 * held by the wizard and detail information.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using static AfxMessageMap;

// The part's own members its code calls and the first commit does not carry: runtime classes and
// message maps, page construction and commit, the device area tree's collections, device
// information, and the destruction of the settings.
internal partial class Module1
{
    internal const uint WM_SETFOCUS = 0x0007, WM_CHAR = 0x0102, WM_COMMAND = 0x0111, WM_LBUTTONDOWN = 0x0201, WM_KICKIDLE = 0x036A;
    /// <summary>
    /// SetPageModified sends one of these two to the parent sheet; any nonzero bChanged picks
    /// PSM_CHANGED.
    /// </summary>
    internal const uint PSM_CHANGED = 0x0468, PSM_UNCHANGED = 0x046D;
    // The dialog templates of the device area pages. The first commit does not carry their values;
    // these are this build's.
    internal const uint IDD_DEVICE_AREA_ADDRESS = 171, IDD_DEVICE_AREA_TREE = 172;

    [DllImport("mfc100u.dll", EntryPoint = "Wnd_UpdateData")] internal static extern unsafe int UpdateData(CWnd* p0, int p1);

    /// <summary>
    /// Null until the first call to GetBasicInfoPropertyPageClass; the record and its name are not
    /// freed anywhere in this code.
    /// </summary>
    private static unsafe CRuntimeClass* s_basicInfoPropertyPageClass;

    /// <summary>CBasicInfoPropertyPage's runtime class: its name at 0, object size at 4, schema at 8.</summary>
    internal static unsafe CRuntimeClass* GetBasicInfoPropertyPageClass()
    {
        if (s_basicInfoPropertyPageClass == null)
        {
            // The trailing "\0" makes the name a null-terminated ASCII string. It is copied into
            // @new memory so that the pointer stored at offset 0 stays valid after the managed
            // array is gone.
            byte[] name = Encoding.ASCII.GetBytes("CBasicInfoPropertyPage\0");
            var text = (byte*)@new((uint)name.Length);
            Marshal.Copy(name, 0, (IntPtr)text, name.Length);
            // Each slot is 32 bits wide, so the name pointer is stored as an int, and the object
            // size comes from sizeof of the page struct.
            var rc = (CRuntimeClass*)@new((uint)sizeof(CRuntimeClass));
            *(int*)rc = (int)text;
            *(int*)((nint)rc + 4) = sizeof(CBasicInfoPropertyPage);
            *(int*)((nint)rc + 8) = 0xFFFF;
            s_basicInfoPropertyPageClass = rc;
        }
        return s_basicInfoPropertyPageClass;
    }

    /// <summary>
    /// Each getter below passes exactly one of these slots by reference, so every class's map has
    /// its own storage.
    /// </summary>
    private static unsafe AFX_MSGMAP* s_addressPageMap, s_sheetMap, s_treeMap, s_lockingTreeMap, s_otpTreeMap, s_treePageMap, s_hexEditMap,
        s_operationMap, s_otherCtrlMap, s_otherWndMap, s_pinDialogMap, s_powerDialogMap, s_baudratePageMap, s_clockPageMap,
        s_communicationPageMap, s_pinPageMap, s_powerPageMap, s_wizSheetMap;

    internal static unsafe AFX_MSGMAP* GetDeviceAreaAddressPageMessageMap() => MessageMap(ref s_addressPageMap);
    internal static unsafe AFX_MSGMAP* GetDeviceAreaSheetMessageMap() => MessageMap(ref s_sheetMap,
        Entry(WM_KICKIDLE, 0, 0, (delegate*<CDeviceAreaSheet*, uint, int, int>)&DeviceAreaSheetOnKickIdle));
    internal static unsafe AFX_MSGMAP* GetDeviceAreaTreeListCtrlMessageMap() => MessageMap(ref s_treeMap,
        Entry(WM_LBUTTONDOWN, 0, 0, (delegate*<CDeviceAreaTreeListCtrl*, uint, CPoint, void>)&DeviceAreaTreeOnMouseClick));
    internal static unsafe AFX_MSGMAP* GetDeviceAreaTreeListCtrlLockingMessageMap() => MessageMap(ref s_lockingTreeMap);
    internal static unsafe AFX_MSGMAP* GetDeviceAreaTreeListCtrlOTPMessageMap() => MessageMap(ref s_otpTreeMap);
    internal static unsafe AFX_MSGMAP* GetDeviceAreaTreePageMessageMap() => MessageMap(ref s_treePageMap);
    internal static unsafe AFX_MSGMAP* GetHexEditMessageMap() => MessageMap(ref s_hexEditMap,
        Entry(WM_CHAR, 0, 0, (delegate*<CHexEdit*, uint, uint, uint, void>)&HexEditOnChar),
        Entry(WM_SETFOCUS, 0, 0, (delegate*<CHexEdit*, CWnd*, void>)&HexEditOnSetFocus));
    internal static unsafe AFX_MSGMAP* GetManageOperationMessageMap() => MessageMap(ref s_operationMap);
    internal static unsafe AFX_MSGMAP* GetPropertyCtrlThisMessageMap() => MessageMap(ref s_otherCtrlMap,
        Entry(WM_SETFOCUS, 0, 0, (delegate*<COtherInfoPropertyCtrl*, CWnd*, void>)&PropertyCtrlOnSetFocus));
    internal static unsafe AFX_MSGMAP* GetPropertyWndThisMessageMap() => MessageMap(ref s_otherWndMap);
    internal static unsafe AFX_MSGMAP* GetPinSettingsDialogThisMessageMap() => MessageMap(ref s_pinDialogMap,
        Entry(WM_KICKIDLE, 0, 0, (delegate*<CPinSettingsDialog*, uint, int, int>)&PinSettingsDialogOnKickIdle));
    /// <summary>
    /// Command id 3077 is routed to a control refresh here and on the power wizard page below, so
    /// the dialog and the page react to the same control.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetPowerDialogThisMessageMap() => MessageMap(ref s_powerDialogMap,
        Entry(WM_COMMAND, 0, 3077, (delegate*<CPowerDialog*, void>)&UpdatePowerDialogControls));
    internal static unsafe AFX_MSGMAP* GetBaudratePageThisMessageMap() => MessageMap(ref s_baudratePageMap,
        Entry(WM_KICKIDLE, 0, 0, (delegate*<CWizPageBaudrate*, uint, int, int>)&BaudratePageOnKickIdle));
    internal static unsafe AFX_MSGMAP* GetClockPageThisMessageMap() => MessageMap(ref s_clockPageMap,
        Entry(WM_KICKIDLE, 0, 0, (delegate*<CWizPageClock*, uint, int, int>)&ClockPageOnKickIdle));
    internal static unsafe AFX_MSGMAP* GetCommunicationPageThisMessageMap() => MessageMap(ref s_communicationPageMap,
        Entry(WM_KICKIDLE, 0, 0, (delegate*<CWizPageCommunication*, uint, int, int>)&CommunicationPageOnKickIdle));
    internal static unsafe AFX_MSGMAP* GetPinSettingsPageThisMessageMap() => MessageMap(ref s_pinPageMap,
        Entry(WM_KICKIDLE, 0, 0, (delegate*<CWizPagePinSettings*, uint, int, int>)&PinSettingsPageOnKickIdle));
    internal static unsafe AFX_MSGMAP* GetPowerPageThisMessageMap() => MessageMap(ref s_powerPageMap,
        Entry(WM_KICKIDLE, 0, 0, (delegate*<CWizPagePower*, uint, int, int>)&PowerPageOnKickIdle),
        Entry(WM_COMMAND, 0, 3077, (delegate*<CWizPagePower*, void>)&UpdatePowerPageControls));
    internal static unsafe AFX_MSGMAP* GetWizSheetThisMessageMap() => MessageMap(ref s_wizSheetMap,
        Entry(WM_KICKIDLE, 0, 0, (delegate*<CWizSheet*, uint, int, int>)&WizSheetOnKickIdle));

    /// <summary>
    /// The two page constructors differ only in the template id they pass; the trailing zeros go
    /// through to ConstructPropertyPage unchanged.
    /// </summary>
    internal static unsafe CDeviceAreaAddressPage* ConstructDeviceAreaAddressPage(CDeviceAreaAddressPage* page)
    {
        ConstructPropertyPage((CPropertyPage*)page, IDD_DEVICE_AREA_ADDRESS, 0, 0);
        return page;
    }

    internal static unsafe CDeviceAreaTreePage* ConstructDeviceAreaTreePage(CDeviceAreaTreePage* page)
    {
        ConstructPropertyPage((CPropertyPage*)page, IDD_DEVICE_AREA_TREE, 0, 0);
        return page;
    }

    /// <summary>A page is committed by taking its controls' data back (UpdateData(TRUE)).</summary>
    internal static unsafe void CommitPage(uint page) => UpdateData((CWnd*)page, 1);

    /// <summary>CPropertyPage::SetModified: the parent sheet is told the page changed, or did not.</summary>
    internal static unsafe void SetPageModified(int page, int bChanged)
    {
        // The page's window handle sits at offset 32. The parent of that window gets the message,
        // with the page's own handle as wParam, so the sheet can tell which page changed.
        int hWnd = *(int*)((nint)page + 32);
        SendMessageW(GetParent(hWnd), bChanged != 0 ? PSM_CHANGED : PSM_UNCHANGED, (uint)hWnd, 0);
    }

    internal static unsafe void RefreshTree(CDeviceAreaTreeListCtrl* tree) => InvalidateWindow((CWnd*)tree, 1);

    internal static unsafe void ClearItemTicks(CDeviceAreaTreeListCtrl* tree, _TREEITEM* item) => SetItemTicked(tree, item, 0);

    /// <summary>
    /// Adds to the list the strings of every ticked item (state image 2) of the item's subtree, depth
    /// first; memory area items (type 0) only when asked for.
    /// </summary>
    internal static unsafe void CollectCheckedItems(CDeviceAreaTreeListCtrl* tree, _TREEITEM* item, CStringList* pstrList, int bIncludeMemArea)
    {
        // The state mask 61440 (0xF000) keeps the state image bits. Shifting right by 12 yields
        // the image index, and 2 marks a ticked item. Items with no data are skipped.
        CDeviceAreaItem* data = GetTreeItemData((CTreeCtrl*)tree, item);
        // A ticked memory area item (type 0) adds its strings only when bIncludeMemArea is
        // nonzero.
        if (data != null && GetTreeItemState((CTreeCtrl*)tree, item, 61440u) >> 12 == 2 && (bIncludeMemArea != 0 || GetAreaItemType(data) != 0))
        {
            // The item data is read as a CStringList. The first 32 bits of each position node hold
            // the next node, so the walk ends at the tail's null link.
            for (__POSITION* position = GetStringListHeadPosition((CStringList*)data); position != null; position = (__POSITION*)*(int*)position)
            {
                AddTail(pstrList, GetStringAt((CStringList*)data, position));
            }
        }
        // 4362 is TVM_GETNEXTITEM. Flag 4 asks for the first child, and flag 1 below asks for the
        // next sibling. The children are visited whether or not this item was ticked, so the
        // ticked items under an unticked parent are still collected.
        var child = (_TREEITEM*)SendMessageW(*(int*)((nint)tree + 32), 4362u, 4u, (int)item);
        while (child != null)
        {
            CollectCheckedItems(tree, child, pstrList, bIncludeMemArea);
            child = (_TREEITEM*)SendMessageW(*(int*)((nint)tree + 32), 4362u, 1u, (int)child);
        }
    }

    /// <summary>
    /// The locking and OTP trees always include memory area items.
    /// </summary>
    internal static unsafe void CollectLockingItems(CDeviceAreaTreeListCtrlLocking* tree, _TREEITEM* item, CStringList* pstrList) =>
        CollectCheckedItems((CDeviceAreaTreeListCtrl*)tree, item, pstrList, 1);

    internal static unsafe void CollectOtpItems(CDeviceAreaTreeListCtrlOTP* tree, _TREEITEM* item, CStringList* pstrList) =>
        CollectCheckedItems((CDeviceAreaTreeListCtrl*)tree, item, pstrList, 1);

    // A memory area's kind is its type at 40.
    internal static unsafe int IsMemAreaType1(CMemArea* area) => GetMemAreaType(area) == 1 ? 1 : 0;
    internal static unsafe int IsMemAreaType2(CMemArea* area) => GetMemAreaType(area) == 2 ? 1 : 0;
    internal static unsafe int IsMemAreaType3(CMemArea* area) => GetMemAreaType(area) == 3 ? 1 : 0;

    // The device's function information sits at 100: a word per function type, bit 0 supported, bit 1
    // enabled. A kind 2 device has function type 1 only.
    internal static unsafe int GetFuncSupportType2(CManage_DeviceInfo* info) => GetFuncSupportType3(info, 1);
    /// <summary>
    /// Each function type has one int at 100 + 4 × nFuncType. For example, type 2 reads offset 108;
    /// a value of 3 there gives supported 1 and enabled 1, and a value of 2 gives supported 0 and
    /// enabled 1.
    /// </summary>
    internal static unsafe int GetFuncSupportType3(CManage_DeviceInfo* info, int nFuncType) => *(int*)((nint)info + 100 + 4 * nFuncType) & 1;
    internal static unsafe int GetFuncEnableType2(CManage_DeviceInfo* info) => GetFuncEnableType3(info, 1);
    internal static unsafe int GetFuncEnableType3(CManage_DeviceInfo* info, int nFuncType) => *(int*)((nint)info + 100 + 4 * nFuncType) >> 1 & 1;

    /// <summary>The wizard information's strings: the clock's two, the baud rate's and the power's.</summary>
    internal static unsafe void DestroyWizardInfo(WizardInfo* info)
    {
        // Only the members at 0, 32, 48 and 56 are destroyed. The WizardInfo storage itself stays
        // with the caller.
        DestroyString((CString*)info);
        DestroyString((CString*)((nint)info + 32));
        DestroyBaudrateInfo((WizardInfo.BaudrateInfo*)((nint)info + 48));
        DestroyPowerInfo((WizardInfo.PowerInfo*)((nint)info + 56));
    }

    /// <summary>The detail information's strings: the program options' and the offset options'.</summary>
    internal static unsafe void DestroyDetailInfo(DetailInfo* info)
    {
        // The program options start at 0 and the offset options at 52. As with the wizard
        // information, the caller keeps the storage.
        DestroyProgramOptionInfo((DetailInfo.ProgramOptionInfo*)info);
        DestroyOffsetOptionInfo((DetailInfo.OffsetOptionInfo*)((nint)info + 52));
    }
}
