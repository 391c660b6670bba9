using System;

internal partial class ModuleFunctions
{
    /// <summary>The global context, made when the module is loaded (DllMain) and destroyed when it is unloaded.</summary>
    internal static unsafe CDLLContext* g_pContext;

    private static unsafe CRFP_E1E20_Component* s_pComponent;
    private static unsafe CRFP_E1E20_ComponentVtbl* s_componentVtbl;
    private static unsafe CRFP_E1E20_MyIFVtbl* s_myIfVtbl;

    /// <summary>The interfaces the start hands out: the component and the link interface (MyIF).</summary>
    internal static readonly Guid IID_Component = new Guid("efa17dbd-dae8-4103-b89a-c41214ef8d31");
    internal static readonly Guid IID_MyIF = new Guid("f7f0a26e-e391-4275-b3f8-b1171eab0e5f");

    /// <summary>
    /// Load (reason 1) and unload (reason 0) of the module: the global objects, the context that
    /// g_pContext points at and the component, are made and destroyed here.
    /// </summary>
    internal static unsafe int DllMain(HINSTANCE__* hInstance, uint dwReason, void* lpReserved)
    {
        if (dwReason == 1u)
        {
            g_pContext = DLLContext_Construct((CDLLContext*)@new(24u));
            if (s_componentVtbl == null)
            {
                s_componentVtbl = (CRFP_E1E20_ComponentVtbl*)@new((uint)sizeof(CRFP_E1E20_ComponentVtbl));
                s_componentVtbl->GetMajorVersion = (delegate*<CRFP_E1E20_Component*, uint>)&Component_GetMajorVersion;
                s_componentVtbl->GetMinorVersion = (delegate*<CRFP_E1E20_Component*, uint>)&Component_GetMinorVersion;
                s_componentVtbl->Initialize = (delegate*<CRFP_E1E20_Component*, IF_MainFrameAddin*, IF_MainFrameOutput*, int>)&Component_Initialize;
                s_componentVtbl->GetErrorMessage = (delegate*<CRFP_E1E20_Component*, int, sbyte*, uint, int>)&Component_GetErrorMessage;
            }
            s_pComponent = (CRFP_E1E20_Component*)@new(4u);
            *(int*)s_pComponent = (int)s_componentVtbl;
        }
        else if (dwReason == 0u)
        {
            DLLContext_Destruct(g_pContext);
            delete(g_pContext);
            g_pContext = null;
            delete(s_pComponent);
            s_pComponent = null;
        }
        return 1;
    }

    /// <summary>
    /// The start the host calls to obtain an interface: the component, or the context's MyIF.
    /// Returns E_NOINTERFACE for any other interface.
    /// </summary>
    internal static unsafe int GetComponentInterface(_GUID* riid, void** ppvObject)
    {
        Guid component = IID_Component;
        Guid myIf = IID_MyIF;
        if (IsEqualGUID(riid, (_GUID*)&component) != 0)
        {
            *ppvObject = s_pComponent;
            return 0;
        }
        if (IsEqualGUID(riid, (_GUID*)&myIf) != 0)
        {
            *ppvObject = *(CRFP_E1E20_MyIF**)((byte*)g_pContext + 16);
            return 0;
        }
        *ppvObject = null;
        return -2147467262;
    }

    /// <summary>Keeps the host's add-in and output interfaces in the context, at 0 and 4.</summary>
    internal static unsafe void DLLContext_Initialize(CDLLContext* t, IF_MainFrameAddin* _pMainFrameAddin, IF_MainFrameOutput* _pMainFrameOutput)
    {
        *(int*)t = (int)_pMainFrameAddin;
        *(int*)((byte*)t + 4) = (int)_pMainFrameOutput;
    }

    /// <summary>
    /// Constructs the MyIF in its 620 bytes: its table of methods, the firmware interface, the link
    /// and the configuration text.
    /// </summary>
    internal static unsafe CRFP_E1E20_MyIF* MyIF_Construct(CRFP_E1E20_MyIF* t)
    {
        if (s_myIfVtbl == null)
        {
            s_myIfVtbl = (CRFP_E1E20_MyIFVtbl*)@new((uint)sizeof(CRFP_E1E20_MyIFVtbl));
            s_myIfVtbl->GetMajorVersion = (delegate*<CRFP_E1E20_MyIF*, uint>)&MyIF_GetMajorVersion;
            s_myIfVtbl->GetMinorVersion = (delegate*<CRFP_E1E20_MyIF*, uint>)&MyIF_GetMinorVersion;
            s_myIfVtbl->GetConfigInfo = (delegate*<CRFP_E1E20_MyIF*, char*, uint, int>)&MyIF_GetConfigInfo;
            s_myIfVtbl->OnNotify = (delegate*<CRFP_E1E20_MyIF*, uint, int>)&MyIF_OnNotify;
            s_myIfVtbl->Close = (delegate*<CRFP_E1E20_MyIF*, void>)&MyIF_Close;
            s_myIfVtbl->Open = (delegate*<CRFP_E1E20_MyIF*, char*, int>)&MyIF_Open;
        }
        *(int*)t = (int)s_myIfVtbl;
        *(CE1E20_FwIf**)((byte*)t + 4) = (CE1E20_FwIf*)@new(24u);
        *(CCommuniLink**)((byte*)t + 16) = (CCommuniLink*)@new(72u);
        CString_Construct((ATL.CString*)((byte*)t + 28));
        *(int*)((byte*)t + 572) = 0;
        return t;
    }

    /// <summary>Destroys what MyIF_Construct made; the memory of the MyIF itself is freed by the caller.</summary>
    internal static unsafe void MyIF_Destruct(CRFP_E1E20_MyIF* t)
    {
        CString_Destruct((ATL.CString*)((byte*)t + 28));
        delete(*(CCommuniLink**)((byte*)t + 16));
        CE1E20_FwIf* fwIf = *(CE1E20_FwIf**)((byte*)t + 4);
        FwIf_Destruct(fwIf);
        delete(fwIf);
    }

    /// <summary>
    /// Opens the link to the chosen emulator and loads the firmware library on it; the emulator
    /// becomes the configuration text and the open flag is set. Returns E_FAIL when either fails.
    /// </summary>
    internal static unsafe int MyIF_Open(CRFP_E1E20_MyIF* t, char* _lpstrEmulator)
    {
        CCommuniLink* link = *(CCommuniLink**)((byte*)t + 16);
        CE1E20_FwIf* fwIf = *(CE1E20_FwIf**)((byte*)t + 4);
        if (CommuniLink_Load(link, _lpstrEmulator) == 0 || FwIf_LoadLibrary(fwIf) != E_E1E20_FWIF.FWIF_OK)
        {
            return -2147467259;
        }
        FFWE20Cmd_INIT(CommuniLink_GetLinkHandle(link));
        FwIf_Refresh(fwIf);
        CString_Assign((ATL.CString*)((byte*)t + 28), _lpstrEmulator);
        *(int*)((byte*)t + 572) = 1;
        return 0;
    }
}
