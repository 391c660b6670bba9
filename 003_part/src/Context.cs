using System;
using System.Runtime.InteropServices;

// The component's life: the global context and the component the exported start hands out, the
// context's part of AttachMainFrame, its release, the exit list that destroys it, and the operations
// of the device context the main frame hands in (DeviceContextProgram … DeviceContextBasicSetInfo).
// The context: the frame's interfaces at 4 and 8, the frame's device context at 28, the device
// manager, device information, settings, operation, programmer and log at 32 to 52, the project
// folder (a CString) at 80.
internal partial class Module1
{
    internal const int S_OK = 0;
    internal const int E_NOINTERFACE = unchecked((int)0x80004002);

    // The interface id the host asks the exported start for. The first commit does not carry its
    // value; this is this build's.
    internal static readonly Guid IID_IF_SetupComponent = new Guid("6c1f3a52-9d0e-4b7a-8f21-3e5d0a9c4b31");

    internal static unsafe CDLLContext* g_pContext;
    internal static unsafe CSetup_Component* theComponent;


    /// <summary>
    /// The module's entry as the loader calls it: attach (1) constructs the global context, registers
    /// its destructor for the exit and makes the component; detach (0) releases what the context holds.
    /// </summary>
    internal static unsafe int DllMain(HINSTANCE__* hInstance, uint dwReason, void* lpReserved)
    {
        if (dwReason == 1U)
        {
            g_pContext = (CDLLContext*)@new((uint)sizeof(CDLLContext));
            ConstructString((CString*)((nint)g_pContext + 80));
            RegisterExitHandler();
            var vtbl = (CSetup_ComponentVtbl*)@new((uint)sizeof(CSetup_ComponentVtbl));
            vtbl->IsComponentAvailable = (delegate*<CSetup_Component*, uint>)&IsComponentAvailable;
            vtbl->GetComponentOptions = (delegate*<CSetup_Component*, uint>)&GetComponentOptions;
            vtbl->AttachMainFrame = (delegate*<CSetup_Component*, IF_MainFrameAddin*, IF_MainFrameOutput*, int>)&AttachMainFrame;
            vtbl->GetComponentErrorMessage = (delegate*<CSetup_Component*, int, sbyte*, uint, int>)&GetComponentErrorMessage;
            theComponent = (CSetup_Component*)@new((uint)sizeof(CSetup_Component));
            *(int*)theComponent = (int)vtbl;
        }
        else if (dwReason == 0U)
        {
            ReleaseContext(g_pContext);
        }
        return 1;
    }

    /// <summary>The exported start: the component for its interface id, E_NOINTERFACE for any other.</summary>
    internal static unsafe int GetComponentInterface(_GUID* riid, void** ppv)
    {
        Guid component = IID_IF_SetupComponent;
        if (IsEqualGUID(riid, (_GUID*)&component) != 0)
        {
            *ppv = theComponent;
            return S_OK;
        }
        *ppv = null;
        return E_NOINTERFACE;
    }

    private static readonly string[] s_callbackNames =
    {
        "Program", "AllErase", "CompareFile", "Disconnect", "BasicSetInfo", "Connect", "BlankCheck",
        "Erase", "CheckSum", "Upload", "GetFlashOption", "SetOptionBytes", "SetSecurity", "SetOFS",
    };

    /// <summary>
    /// The context keeps the frame's interfaces and hands the frame the operation callbacks, each
    /// notified under its name with the callback as data.
    /// </summary>
    internal static unsafe void ContextAttachMainFrame(CDLLContext* context, IF_MainFrameAddin* pMainFrameAddin, IF_MainFrameOutput* pMainFrameOutput)
    {
        *(int*)((nint)context + 4) = (int)pMainFrameAddin;
        *(int*)((nint)context + 8) = (int)pMainFrameOutput;
        void** callbacks = stackalloc void*[]
        {
            (delegate*<void>)&Callback_Program, (delegate*<void>)&Callback_AllErase, (delegate*<void>)&Callback_CompareFile,
            (delegate*<void>)&Callback_Disconnect, (delegate*<void>)&Callback_BasicSetInfo, (delegate*<void>)&Callback_Connect,
            (delegate*<void>)&Callback_BlankCheck, (delegate*<void>)&Callback_Erase, (delegate*<void>)&Callback_CheckSum,
            (delegate*<void>)&Callback_Upload, (delegate*<void>)&Callback_GetFlashOption, (delegate*<void>)&Callback_SetOptionBytes,
            (delegate*<void>)&Callback_SetSecurity, (delegate*<void>)&Callback_SetOFS,
        };
        for (int i = 0; i < s_callbackNames.Length; i++)
        {
            fixed (char* name = s_callbackNames[i])
            {
                IF_MainFrameAddin.Notify(pMainFrameAddin, name, callbacks[i]);
            }
        }
    }

    /// <summary>The context takes the frame's current device context (none before the frame has one).</summary>
    internal static unsafe void UpdateContext(CDLLContext* context, int nFlags)
    {
        var addin = (IF_MainFrameAddin*)*(int*)((nint)context + 4);
        *(int*)((nint)context + 28) = (int)IF_MainFrameAddin.GetDeviceContext(addin);
    }

    // The objects the context holds at 32 to 52, each released with what it owns.
    internal static void ReleaseDeviceManager(int manager) => delete(manager);
    internal static void ReleaseProgrammer(int programmer) => delete(programmer);
    internal static void ReleaseLog(int log) => delete(log);
    internal static void ReleaseOperation(int operation) => delete(operation);

    /// <summary>Device information: its memory areas and erase blocks, their list nodes, then itself.</summary>
    internal static unsafe void ReleaseDeviceInfo(int info)
    {
        if (info == 0)
        {
            return;
        }
        for (int list = 192; list <= 220; list += 28)
        {
            __POSITION* position = GetObListHeadPosition((CObList*)(info + list));
            while (position != null)
            {
                delete(*GetNextObject((CObList*)(info + list), &position));
            }
            RemoveAllObjects((CObList*)(info + list));
        }
        delete(info);
    }

    /// <summary>Settings: destroyed, and freed when bit 0 of the flags asks for it.</summary>
    internal static unsafe void ReleaseSettings(int settings, int nFlags)
    {
        if (settings == 0)
        {
            return;
        }
        DestroyManageSetupInfo((CManage_SetupInfo*)settings);
        if ((nFlags & 1) != 0)
        {
            delete(settings);
        }
    }

    [DllImport("mfc100u.dll", EntryPoint = "ObList_RemoveAll")] internal static extern unsafe void RemoveAllObjects(CObList* p0);

    /// <summary>The global context's destructor, which RegisterExitHandler puts on the exit list.</summary>
    internal static unsafe void DestroyGlobalContext()
    {
        DestroyString((CString*)((nint)g_pContext + 80));
        delete(g_pContext);
        g_pContext = null;
    }

    // The application domain's exit list: encoded function pointers, run last first. (The CRT keeps it
    // between __onexitbegin_app_domain and __onexitend_app_domain; Mono cannot lay out a field of
    // that type, so the list lives here.)
    internal static unsafe void** s_exitList;
    internal static int s_exitCount;

    /// <summary>Puts a function on the exit list; -1 when the list is full.</summary>
    internal static unsafe int _atexit_m(delegate*<void> func)
    {
        if (s_exitList == null)
        {
            __exit_list_size_app_domain = 32;
            s_exitList = (void**)@new(__exit_list_size_app_domain * 8);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => _app_exit_callback();
        }
        if (s_exitCount >= __exit_list_size_app_domain)
        {
            return -1;
        }
        s_exitList[s_exitCount++] = EncodePointer(func);
        return 0;
    }

    /// <summary>Runs the exit list, last registered first, emptying it.</summary>
    internal static unsafe void _app_exit_callback()
    {
        while (s_exitCount > 0)
        {
            ((delegate*<void>)DecodePointer(s_exitList[--s_exitCount]))();
        }
    }

    /// <summary>Calls the delete function on the object whose construction threw.</summary>
    internal static unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> pDelete, void* pObject) => pDelete(pObject);

    // The operations of the frame's device context, called through its table with the context.
    internal static unsafe void DeviceContextProgram(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->Program)(context);
    internal static unsafe void DeviceContextAllErase(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->AllErase)(context);
    internal static unsafe void DeviceContextCompareFile(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->CompareFile)(context);
    internal static unsafe void DeviceContextDisconnect(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->Disconnect)(context);
    internal static unsafe void DeviceContextConnect(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->Connect)(context);
    internal static unsafe void DeviceContextBlankCheck(int context, int nArea) => ((delegate*<int, int, void>)((IF_DeviceContext*)context)->BlankCheck)(context, nArea);
    internal static unsafe void DeviceContextErase(int context, int nArea) => ((delegate*<int, int, void>)((IF_DeviceContext*)context)->Erase)(context, nArea);
    internal static unsafe void DeviceContextCheckSum(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->CheckSum)(context);
    internal static unsafe void DeviceContextUpload(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->Upload)(context);
    internal static unsafe void DeviceContextSetSecurity(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->SetSecurity)(context);
    internal static unsafe void DeviceContextGetFlashOption(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->GetFlashOption)(context);
    internal static unsafe void DeviceContextSetOptionBytes(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->SetOptionBytes)(context);
    internal static unsafe void DeviceContextSetOFS(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->SetOFS)(context);
    internal static unsafe void DeviceContextBasicSetInfo(int context) => ((delegate*<int, void>)((IF_DeviceContext*)context)->BasicSetInfo)(context);
}
