using System;

// The component's life: the app object and the global context, the exported start that hands out
// the component and its MyIF, and the context's part of Initialize.
internal unsafe partial class Module1
{
    internal const int S_OK = 0;
    internal const int E_NOINTERFACE = unchecked((int)0x80004002);

    // The interface ids the host asks the exported start for. The first commit does not carry
    // their values; these are this build's.
    internal static readonly Guid IID_IF_GenericQueryComponent = new Guid("6c1f3a52-9d0e-4b7a-8f21-3e5d0a9c4b11");
    internal static readonly Guid IID_IF_GenericQueryMyIF = new Guid("6c1f3a52-9d0e-4b7a-8f21-3e5d0a9c4b12");

    internal static CDLLContext* g_pContext;
    internal static CGenericQueryApp* theApp;
    internal static CGenericQuery_Component* theComponent;

    /// <summary>
    /// The module's entry as the loader calls it: attach (1) constructs the app object, the
    /// context (which creates the MyIF) and the component; detach (0) destroys them.
    /// </summary>
    internal static int DllMain(HINSTANCE__* hInstance, uint dwReason, void* lpReserved)
    {
        if (dwReason == 1U)
        {
            theApp = (CGenericQueryApp*)Module1.ConstructWinApp((CWinApp*)Module1.@new((uint)sizeof(CGenericQueryApp)), null);
            g_pContext = ConstructDLLContext((CDLLContext*)Module1.@new((uint)sizeof(CDLLContext)));
            var vtbl = (CGenericQuery_ComponentVtbl*)Module1.@new((uint)sizeof(CGenericQuery_ComponentVtbl));
            vtbl->AddRef = (delegate*<CGenericQuery_Component*, uint>)&ComponentAddRef;
            vtbl->Release = (delegate*<CGenericQuery_Component*, uint>)&ComponentRelease;
            vtbl->Initialize = (delegate*<CGenericQuery_Component*, IF_MainFrameAddin*, IF_MainFrameOutput*, int>)&ComponentInitialize;
            vtbl->ReportError = (delegate*<CGenericQuery_Component*, int, sbyte*, uint, int>)&ComponentReportError;
            theComponent = (CGenericQuery_Component*)Module1.@new((uint)sizeof(CGenericQuery_Component));
            theComponent->vptr = vtbl;
        }
        else if (dwReason == 0U)
        {
            DestructDLLContext(g_pContext);
            Module1.delete(g_pContext);
            g_pContext = null;
            DestructApp(theApp);
            Module1.delete(theApp);
            theApp = null;
            Module1.delete(theComponent->vptr);
            Module1.delete(theComponent);
            theComponent = null;
        }
        return 1;
    }

    /// <summary>
    /// The exported start: hands out the component or the context's MyIF, whichever interface id
    /// is asked for, and E_NOINTERFACE for any other.
    /// </summary>
    internal static int GetComponentInterface(_GUID* riid, void** ppv)
    {
        Guid componentIid = IID_IF_GenericQueryComponent, myIFIid = IID_IF_GenericQueryMyIF;
        if (IsEqualGUID(riid, (_GUID*)&componentIid) != 0)
        {
            *ppv = theComponent;
            return S_OK;
        }
        if (IsEqualGUID(riid, (_GUID*)&myIFIid) != 0)
        {
            *ppv = g_pContext->m_pMyIF;
            return S_OK;
        }
        *ppv = null;
        return E_NOINTERFACE;
    }

    /// <summary>The context keeps the frame's interfaces: the query's data goes to its output.</summary>
    internal static void InitializeContext(CDLLContext* p, IF_MainFrameAddin* pMainFrameAddin, IF_MainFrameOutput* pMainFrameOutput)
    {
        p->m_pMainFrameAddin = pMainFrameAddin;
        p->m_pMainFrameOutput = pMainFrameOutput;
    }

    private static CGenericQuery_MyIFVtbl* s_myIFVtbl;

    internal static CGenericQuery_MyIF* ConstructMyIF(CGenericQuery_MyIF* p)
    {
        if (s_myIFVtbl == null)
        {
            s_myIFVtbl = (CGenericQuery_MyIFVtbl*)Module1.@new((uint)sizeof(CGenericQuery_MyIFVtbl));
            s_myIFVtbl->AddRef = (delegate*<CGenericQuery_MyIF*, uint>)&MyIFAddRef;
            s_myIFVtbl->Release = (delegate*<CGenericQuery_MyIF*, uint>)&MyIFRelease;
        }
        p->vptr = s_myIFVtbl;
        return p;
    }

    internal static void DestructMyIF(CGenericQuery_MyIF* p)
    {
        p->vptr = null;
    }
}
