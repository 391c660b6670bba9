// The part's own types, laid out as the 32-bit component reads them: a pointer held inside an
// object is a 4-byte slot, exposed as a property of the pointer type. Objects live in the low arena.
using System.Runtime.InteropServices;
using ATL;

/// <summary>The global context: four counters, the MyIF it owns and the frame's interfaces.</summary>
[StructLayout(LayoutKind.Explicit, Size = 28)]
internal unsafe struct CDLLContext
{
    [FieldOffset(0)] public int m_nField0;
    [FieldOffset(4)] public int m_nField1;
    [FieldOffset(8)] public int m_nField2;
    [FieldOffset(12)] public int m_nField3;
    [FieldOffset(16)] private uint _pMyIF;
    [FieldOffset(20)] private uint _pMainFrameAddin;
    [FieldOffset(24)] private uint _pMainFrameOutput;
    public CGenericQuery_MyIF* m_pMyIF { get => (CGenericQuery_MyIF*)_pMyIF; set => _pMyIF = (uint)value; }
    public IF_MainFrameAddin* m_pMainFrameAddin { get => (IF_MainFrameAddin*)_pMainFrameAddin; set => _pMainFrameAddin = (uint)value; }
    public IF_MainFrameOutput* m_pMainFrameOutput { get => (IF_MainFrameOutput*)_pMainFrameOutput; set => _pMainFrameOutput = (uint)value; }
}

/// <summary>
/// The component interface the host obtains: its table of methods. Each entry is a void* holding
/// the function pointer (Mono cannot lay out a struct with function pointer fields).
/// </summary>
internal unsafe struct CGenericQuery_ComponentVtbl
{
    public void* AddRef;      // delegate*<CGenericQuery_Component*, uint>
    public void* Release;     // delegate*<CGenericQuery_Component*, uint>
    public void* Initialize;  // delegate*<CGenericQuery_Component*, IF_MainFrameAddin*, IF_MainFrameOutput*, int>
    public void* ReportError; // delegate*<CGenericQuery_Component*, int, sbyte*, uint, int>
}

[StructLayout(LayoutKind.Explicit, Size = 4)]
internal unsafe struct CGenericQuery_Component
{
    [FieldOffset(0)] private uint _vptr;
    public CGenericQuery_ComponentVtbl* vptr { get => (CGenericQuery_ComponentVtbl*)_vptr; set => _vptr = (uint)value; }
}

internal unsafe struct CGenericQuery_MyIFVtbl
{
    public void* AddRef;  // delegate*<CGenericQuery_MyIF*, uint>
    public void* Release; // delegate*<CGenericQuery_MyIF*, uint>
}

[StructLayout(LayoutKind.Explicit, Size = 4)]
internal unsafe struct CGenericQuery_MyIF
{
    [FieldOffset(0)] private uint _vptr;
    public CGenericQuery_MyIFVtbl* vptr { get => (CGenericQuery_MyIFVtbl*)_vptr; set => _vptr = (uint)value; }
}

[StructLayout(LayoutKind.Explicit, Size = 200)]
internal struct CGenericQueryApp { [FieldOffset(0)] public CWinApp app; }

/// <summary>The boot command object: the device's port and the data of the last answer.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
internal unsafe struct CGenericBootCmd
{
    [FieldOffset(0)] private uint _hPort;
    [FieldOffset(4)] private uint _pRxBuffer;
    public void* m_hPort { get => (void*)_hPort; set => _hPort = (uint)value; }
    public byte* m_pRxBuffer { get => (byte*)_pRxBuffer; set => _pRxBuffer = (uint)value; }
}

[StructLayout(LayoutKind.Explicit, Size = 168)]
internal unsafe struct CQueryGenericDeviceDialog
{
    [FieldOffset(0)] public CDialog dialog;
    [FieldOffset(148)] public CGenericBootCmd m_BootCmd;
    [FieldOffset(156)] private uint _pBoldFont;
    [FieldOffset(160)] public int m_bThreadBusy;
    [FieldOffset(164)] public int m_bCancelRequested;
    public CFont* m_pBoldFont { get => (CFont*)_pBoldFont; set => _pBoldFont = (uint)value; }
}

/// <summary>An option the host hands to the option dialog.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
internal struct CSelectionItem { [FieldOffset(0)] public CStringT m_strName; }

/// <summary>The option dialog: the combo box, the options (4-byte slots) and the one chosen.</summary>
[StructLayout(LayoutKind.Explicit, Size = 284)]
internal unsafe struct CSelectGenericOptionDialog
{
    [FieldOffset(0)] public CDialog dialog;
    [FieldOffset(148)] public CComboBox m_cbOption;
    [FieldOffset(272)] private uint _ppItems;
    [FieldOffset(276)] public int m_nItems;
    [FieldOffset(280)] private uint _pSelected;
    public CSelectionItem** m_ppItems { get => (CSelectionItem**)_ppItems; set => _ppItems = (uint)value; }
    public CSelectionItem* m_pSelected { get => (CSelectionItem*)_pSelected; set => _pSelected = (uint)value; }
}

/// <summary>A memory area of the device: first and last address.</summary>
internal struct MEM_AREA
{
    public uint dwStartAddress;
    public uint dwEndAddress;
}
