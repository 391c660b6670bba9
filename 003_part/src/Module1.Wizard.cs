/*
 * Native MFC and COM objects are handled here through raw pointers and fixed byte offsets rather
 * than typed fields, so each offset is part of an unseen layout that must stay in step with the
 * rest of the program. Element arrays go to or from an archive in size-limited chunks, with the
 * direction picked by a flag bit in the archive. Variant helpers check each COM result and raise
 * it through _com_issue_error. Wizard pages, the sheet and the dialogs map bit masks onto
 * checkboxes, and the sheet forwards idle messages to its active page. Device callbacks and
 * AttachMainFrame share the global g_pContext, and GC handle slots are filled by AllocateHandle
 * and zeroed by FreeHandle.
 */
using System;

// The wizard: its communication, clock, baud rate, pin settings and power pages and sheet, the pin
// settings and power dialogs; also the archives of operations and ranges, variants and the other-info
// property grid, the component's methods and the frame's operation callbacks, and GC handle roots.
internal partial class Module1
{
    /// <summary>
    /// Writes or reads nCount 8-byte elements in one direction, chosen by bit 0 of the int at
    /// offset 24 of the archive: bit clear writes, bit set reads. A null array is rejected only
    /// when nCount is nonzero, so (null, 0) does nothing. Each pass moves at most 268435455
    /// elements, which is 2147483640 bytes, so the byte count stays below 2^31 and the (int) cast
    /// used to advance the pointer cannot wrap.
    /// </summary>
    internal static unsafe void SerializeOperations(CArchive* ar, MyOperation* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint chunk;
        MyOperation* current;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            var remaining = (uint) nCount;
            current = pElements;
            if ((uint) nCount > 0)
            {
                do
                {
                    // Takes whatever is left, capped at 268435455 elements. For example, 300000000
                    // elements are split into a pass of 268435455 and then a pass of 31564545.
                    if (remaining < 268435455)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 268435455;
                    }
                    ArchiveWrite(ar, current, chunk * 8);
                    remaining = remaining - chunk;
                    current = (MyOperation*) ((int) (chunk * 8) + (nint)current);
                } while (remaining > 0);
            }
        }
        else
        {
            var remaining = (uint) nCount;
            current = pElements;
            if ((uint) nCount > 0)
            {
                do
                {
                    if (remaining < 268435455)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 268435455;
                    }
                    var bytes = chunk * 8;
                    // A short read means the archive ran out of data. This raises an archive
                    // exception with cause 3, and the break leaves the loop at once.
                    if (ArchiveRead(ar, current, bytes) != bytes)
                    {
                        AfxThrowArchiveException(3, 0);
                        break;
                    }
                    remaining = remaining - chunk;
                    current = (MyOperation*) ((int) (chunk * 8) + (nint)current);
                } while (remaining > 0);
            }
        }
    }

    /// <summary>
    /// Has the same chunked read/write logic as SerializeOperations, but for 8-byte Range elements;
    /// the same flag bit and the same per-pass cap of 268435455 elements apply.
    /// </summary>
    internal static unsafe void SerializeRanges(CArchive* ar, Range* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint chunk;
        Range* current;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            var remaining = (uint) nCount;
            current = pElements;
            if ((uint) nCount > 0)
            {
                do
                {
                    if (remaining < 268435455)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 268435455;
                    }
                    ArchiveWrite(ar, current, chunk * 8);
                    remaining = remaining - chunk;
                    current = (Range*) ((int) (chunk * 8) + (nint)current);
                } while (remaining > 0);
            }
        }
        else
        {
            var remaining = (uint) nCount;
            current = pElements;
            if ((uint) nCount > 0)
            {
                do
                {
                    if (remaining < 268435455)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 268435455;
                    }
                    var bytes = chunk * 8;
                    // A short read raises archive exception cause 3, just as in
                    // SerializeOperations.
                    if (ArchiveRead(ar, current, bytes) != bytes)
                    {
                        AfxThrowArchiveException(3, 0);
                        break;
                    }
                    remaining = remaining - chunk;
                    current = (Range*) ((int) (chunk * 8) + (nint)current);
                } while (remaining > 0);
            }
        }
    }

    /// <summary>
    /// Tearing down the lock only unlocks it, so a lock object going out of scope releases whatever
    /// it held.
    /// </summary>
    internal static unsafe void DestroySingleLock(CSingleLock* singleLock)
    {
        UnlockSingleLock(singleLock);
    }

    /// <summary>
    /// Enters the Win32 critical section embedded at offset 8 of the object. The timeout is
    /// ignored, so the call blocks until the section is free and always reports success with 1.
    /// </summary>
    internal static unsafe int LockCriticalSection(CCriticalSection* section, uint dwTimeout)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)((nint)section + 8));
        return 1;
    }

    /// <summary>
    /// Reports success without touching the object or writing previousCount.
    /// </summary>
    internal static unsafe int UnlockSyncObject(CSyncObject* syncObject, int count, int* previousCount)
    {
        return 1;
    }

    /// <summary>
    /// Leaves the critical section at offset 8; it must pair with an earlier LockCriticalSection on
    /// the same object in the same thread.
    /// </summary>
    internal static unsafe int UnlockCriticalSection(CCriticalSection* section)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((nint)section + 8));
        return 1;
    }

    /// <summary>
    /// One specific HRESULT is turned into the MFC memory exception; every other code, including
    /// success codes if they reach here, becomes an OLE exception carrying hr.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// The baudrate info starts with its string, so the object pointer itself is the string's
    /// address.
    /// </summary>
    internal static unsafe void DestroyBaudrateInfo(WizardInfo.BaudrateInfo* info)
    {
        DestroyString((ATL.CString*)info);
    }

    /// <summary>
    /// The power info keeps its string at offset 4, after a 4-byte field that needs no cleanup.
    /// </summary>
    internal static unsafe void DestroyPowerInfo(WizardInfo.PowerInfo* info)
    {
        DestroyString((ATL.CString*)((nint)info + 4));
    }

    /// <summary>
    /// Clears the int at offset 548 first, then destroys the wizard info part at offset 0 and the
    /// detail info part at offset 112, in that order.
    /// </summary>
    internal static unsafe void DestroyManageSetupInfo(CManage_SetupInfo* info)
    {
        *(int*)((nint)info + 548) = 0;
        DestroyWizardInfo((WizardInfo*)info);
        DestroyDetailInfo((DetailInfo*)((nint)info + 112));
    }

    /// <summary>
    /// Resets a wide string to empty. The word at offset 0 is treated as a heap pointer and deleted
    /// only when the field at offset 20 is 8 or more. The string then gets 7 in that field, 0 in
    /// the length field at offset 16, and a zero first character, so a second call deletes nothing.
    /// </summary>
    internal static unsafe void TidyWideString(std.wstring* text)
    {
        if (8u <= (uint)(*(int*)((nint)text + 20)))
        {
            delete(*(int*)text);
        }
        *(int*)((nint)text + 20) = 7;
        *(int*)((nint)text + 16) = 0;
        *(short*)text = 0;
    }

    /// <summary>
    /// Frees the array whose pointer is the node's first word; the node itself is not freed here.
    /// </summary>
    internal static unsafe void DestroyMarshalContextNode(msclr.interop.details.char_buffer* node)
    {
        DeleteArray(*(int*)node);
    }

    internal static unsafe CRuntimeClass* GetPropertyCtrlRuntimeClass()
    {
        return GetPropertyGridCtrlClass();
    }

    internal static unsafe AFX_MSGMAP* GetPropertyCtrlMessageMap(COtherInfoPropertyCtrl* ctrl)
    {
        return GetPropertyCtrlThisMessageMap();
    }

    internal static unsafe void DestroyPinSettingsDialog(CPinSettingsDialog* dialog)
    {
        DestroyDialogBase((CDialog*)dialog);
    }

    /// <summary>
    /// After the base focus handling, the whole client area of the window (handle at byte offset
    /// 32) is invalidated with background erase, so the grid repaints with its focused appearance.
    /// </summary>
    internal static unsafe void PropertyCtrlOnSetFocus(COtherInfoPropertyCtrl* ctrl, CWnd* pOldWnd)
    {
        PropertyGridCtrlOnSetFocus((CMFCPropertyGridCtrl*)ctrl, pOldWnd);
        InvalidateRect(((int*)ctrl)[8], 0, 1);
    }

    /// <summary>
    /// Returns the character buffer of the string object held at offset 132 of the property.
    /// </summary>
    internal static unsafe char* GetPropertyName(CMFCPropertyGridProperty* property)
    {
        return GetString((ATL.CPath*)((nint)property + 132));
    }

    internal static unsafe CRuntimeClass* GetPropertyPageRuntimeClass()
    {
        return GetPropertyPageClass();
    }

    /// <summary>
    /// Empty on purpose in effect: no controls are bound and no data is exchanged for this page.
    /// </summary>
    internal static unsafe void PropertyPageDoDataExchange(COtherInfoPropertyPage* page, CDataExchange* pDX)
    {
    }

    internal static unsafe CRuntimeClass* GetPropertyWndRuntimeClass()
    {
        return GetWndClass();
    }

    internal static unsafe AFX_MSGMAP* GetPropertyWndMessageMap(COtherInfoPropertyWnd* wnd)
    {
        return GetPropertyWndThisMessageMap();
    }

    /// <summary>
    /// Stores a 32-bit integer while keeping the variant's type tag when it is 3, 10 or 11. For tag
    /// 11, 0 is stored as the 16-bit value 0 and any other value as -1. For any other tag, the
    /// variant is cleared first, so owned resources are released, and then retagged 3.
    /// </summary>
    internal static unsafe _variant_t* AssignVariant(_variant_t* variant, int lSrc)
    {
        var type = *(ushort*)variant;
        if (type == 3)
        {
            *(int*)((nint)variant + 8) = lSrc;
        }
        else if (type == 10)
        {
            *(int*)((nint)variant + 8) = lSrc;
        }
        else if (type == 11)
        {
            // Starts from -1; for zero input ~(-1) gives 0, so only 0 and -1 are ever stored. For
            // example, lSrc = 5 gives -1 and lSrc = 0 gives 0.
            var flag = -1;
            if (lSrc == 0)
            {
                flag = ~flag;
            }
            var boolValue = (short) flag;
            *(short*)((nint)variant + 8) = boolValue;
        }
        else
        {
            var hr = VariantClear((tagVARIANT*)variant);
            if (hr < 0)
            {
                _com_issue_error(hr);
            }
            *(short*)variant = 3;
            *(int*)((nint)variant + 8) = lSrc;
        }
        return variant;
    }

    /// <summary>
    /// Always clears the old content, then tags the variant 8 and stores a freshly allocated copy
    /// of pSrc. A null pSrc leaves a null payload and raises no error.
    /// </summary>
    internal static unsafe _variant_t* AssignVariant(_variant_t* variant, char* pSrc)
    {
        var hr = VariantClear((tagVARIANT*)variant);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        *(short*)variant = 8;
        if (pSrc == null)
        {
            *(int*)((nint)variant + 8) = 0;
        }
        else
        {
            var text = SysAllocString(pSrc);
            *(int*)((nint)variant + 8) = (int)text;
            // The pointer is stored before the check, so on allocation failure the variant holds a
            // null payload with tag 8 when the error is raised.
            if (text == null)
            {
                _com_issue_error(-2147024882);
            }
        }
        return variant;
    }

    /// <summary>
    /// When the tag is already 22, only the payload is overwritten and nothing is cleared. Any
    /// other tag is cleared and then replaced with 22.
    /// </summary>
    internal static unsafe _variant_t* AssignVariantInt(_variant_t* variant, int iSrc)
    {
        if (*(ushort*)variant != 22)
        {
            var hr = VariantClear((tagVARIANT*)variant);
            if (hr < 0)
            {
                _com_issue_error(hr);
            }
            *(short*)variant = 22;
        }
        *(int*)((nint)variant + 8) = iSrc;
        return variant;
    }

    /// <summary>
    /// VariantCopy releases the destination's old content before copying, so the variant must
    /// already be initialized when this is called.
    /// </summary>
    internal static unsafe _variant_t* AssignVariant(_variant_t* variant, tagVARIANT* varSrc)
    {
        var hr = VariantCopy((tagVARIANT*)variant, varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return variant;
    }

    internal static unsafe _variant_t* AssignVariant(_variant_t* variant, _variant_t* varSrc)
    {
        var hr = VariantCopy((tagVARIANT*)variant, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return variant;
    }

    /// <summary>
    /// The variant is initialized before VariantCopy, because VariantCopy clears its destination
    /// first and would otherwise act on uninitialized memory.
    /// </summary>
    internal static unsafe _variant_t* ConstructVariant(_variant_t* variant, tagVARIANT* varSrc)
    {
        VariantInit((tagVARIANT*)variant);
        var hr = VariantCopy((tagVARIANT*)variant, varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return variant;
    }

    /// <summary>
    /// Leaves the variant empty, so it can later be used as a destination for the assign helpers.
    /// </summary>
    internal static unsafe _variant_t* ConstructVariant(_variant_t* variant)
    {
        VariantInit((tagVARIANT*)variant);
        return variant;
    }

    /// <summary>
    /// A null pSrc means conversion in place. The call is skipped only when the source is the
    /// variant itself and it already has the requested type; otherwise VariantChangeType runs with
    /// flags 0, and failures are raised.
    /// </summary>
    internal static unsafe void ChangeVariantType(_variant_t* variant, ushort vartype, _variant_t* pSrc)
    {
        if (pSrc == null)
        {
            pSrc = variant;
        }
        if ((nint)variant != (nint)pSrc || vartype != *(ushort*)variant)
        {
            var hr = VariantChangeType((tagVARIANT*)variant, (tagVARIANT*)pSrc, 0, vartype);
            if (hr < 0)
            {
                _com_issue_error(hr);
            }
        }
    }

    /// <summary>
    /// Returns a pointer into the property, not a copy, so changes through it alter the stored
    /// description.
    /// </summary>
    internal static unsafe ATL.CString* GetPropertyDescription(CMFCPropertyGridProperty* property)
    {
        return (ATL.CString*)((nint)property + 136);
    }

    internal static unsafe void SetPropertyDescription(CMFCPropertyGridProperty* property, ATL.CString* strDescr)
    {
        CopyString((ATL.CString*)((nint)property + 136), strDescr);
    }

    /// <summary>
    /// Constructor form: writes tag 22 and the payload directly, without clearing, because there is
    /// no earlier content to release.
    /// </summary>
    internal static unsafe _variant_t* ConstructVariant(_variant_t* variant, int iSrc)
    {
        *(short*)variant = 22;
        *(int*)((nint)variant + 8) = iSrc;
        return variant;
    }

    /// <summary>
    /// No clear happens before writing. A null pSrc gives a null payload without error, and an
    /// error is raised only when a non-null source could not be copied.
    /// </summary>
    internal static unsafe _variant_t* ConstructVariant(_variant_t* variant, char* pSrc)
    {
        *(short*)variant = 8;
        var text = SysAllocString(pSrc);
        *(int*)((nint)variant + 8) = (int)text;
        if (text == null && pSrc != null)
        {
            _com_issue_error(-2147024882);
        }
        return variant;
    }

    /// <summary>
    /// Writes bAllow as-is into the int at offset 100; no normalization to 0/1 is done.
    /// </summary>
    internal static unsafe void AllowPropertyEdit(CMFCPropertyGridProperty* property, int bAllow)
    {
        *(int*)((nint)property + 100) = bAllow;
    }

    /// <summary>
    /// The HRESULT from VariantClear is ignored here, unlike in the assign helpers.
    /// </summary>
    internal static unsafe void ClearVariant(_variant_t* variant)
    {
        VariantClear((tagVARIANT*)variant);
    }

    /// <summary>
    /// Booleans are stored as the 16-bit value -1 for true and 0 for false, under tag 11.
    /// </summary>
    internal static unsafe _variant_t* ConstructVariant(_variant_t* variant, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool boolSrc)
    {
        *(short*)variant = 11;
        var flag = -1;
        if (!boolSrc)
        {
            flag = ~flag;
        }
        var boolValue = (short) flag;
        *(short*)((nint)variant + 8) = boolValue;
        return variant;
    }

    internal static unsafe void OtpDialogDoDataExchange(COTPDialog* dialog, CDataExchange* pDX)
    {
    }

    internal static unsafe void PinSettingsDialogDoDataExchange(CPinSettingsDialog* dialog, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetPinSettingsDialogMessageMap(CPinSettingsDialog* dialog)
    {
        return GetPinSettingsDialogThisMessageMap();
    }

    /// <summary>
    /// Refreshes command-UI state of the dialog's controls on each idle pass; returning 0 reports
    /// nothing further to do.
    /// </summary>
    internal static unsafe int PinSettingsDialogOnKickIdle(CPinSettingsDialog* dialog, uint wParam, int lParam)
    {
        UpdateDialogControls((CWnd*)dialog, (CCmdTarget*)dialog, 0);
        return 0;
    }

    /// <summary>
    /// Maps bits 128, 32, 16, 8, 4, 2 and 1 to buttons 3002 through 3008, each button receiving the
    /// masked bit value. Bit 64 has no button. For example, 161 (128+32+1) checks 3002, 3003 and
    /// 3008.
    /// </summary>
    internal static unsafe void SetDialogModeDirection(CPinSettingsDialog* dialog, uint dwModeDirection)
    {
        CheckDlgButton((CWnd*)dialog, 3002, dwModeDirection & 128);
        CheckDlgButton((CWnd*)dialog, 3003, dwModeDirection & 32);
        CheckDlgButton((CWnd*)dialog, 3004, dwModeDirection & 16);
        CheckDlgButton((CWnd*)dialog, 3005, dwModeDirection & 8);
        CheckDlgButton((CWnd*)dialog, 3006, dwModeDirection & 4);
        CheckDlgButton((CWnd*)dialog, 3007, dwModeDirection & 2);
        CheckDlgButton((CWnd*)dialog, 3008, dwModeDirection & 1);
    }

    /// <summary>
    /// Uses the same bit layout as SetDialogModeDirection, but for buttons 3009 through 3015. Bit
    /// 64 again has no button.
    /// </summary>
    internal static unsafe void SetDialogModeSetting(CPinSettingsDialog* dialog, uint dwModeSetting)
    {
        CheckDlgButton((CWnd*)dialog, 3009, dwModeSetting & 128);
        CheckDlgButton((CWnd*)dialog, 3010, dwModeSetting & 32);
        CheckDlgButton((CWnd*)dialog, 3011, dwModeSetting & 16);
        CheckDlgButton((CWnd*)dialog, 3012, dwModeSetting & 8);
        CheckDlgButton((CWnd*)dialog, 3013, dwModeSetting & 4);
        CheckDlgButton((CWnd*)dialog, 3014, dwModeSetting & 2);
        CheckDlgButton((CWnd*)dialog, 3015, dwModeSetting & 1);
    }

    /// <summary>
    /// Rebuilds the direction mask at offset 152 and the setting mask at offset 156 from scratch
    /// out of the checkboxes, so any bit without a button (64 included) is dropped. For example, a
    /// loaded direction of 225 comes back as 161 if the boxes are left unchanged. Both masks are
    /// written before the base OnOK closes the dialog.
    /// </summary>
    internal static unsafe void PinSettingsDialogOnOK(CPinSettingsDialog* dialog)
    {
        *(int*)((nint)dialog + 152) = 0;
        *(int*)((nint)dialog + 156) = 0;
        if (IsDlgButtonChecked((CWnd*)dialog, 3002) != 0)
        {
            *(int*)((nint)dialog + 152) = *(int*)((nint)dialog + 152) | 128;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3003) != 0)
        {
            *(int*)((nint)dialog + 152) = *(int*)((nint)dialog + 152) | 32;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3004) != 0)
        {
            *(int*)((nint)dialog + 152) = *(int*)((nint)dialog + 152) | 16;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3005) != 0)
        {
            *(int*)((nint)dialog + 152) = *(int*)((nint)dialog + 152) | 8;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3006) != 0)
        {
            *(int*)((nint)dialog + 152) = *(int*)((nint)dialog + 152) | 4;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3007) != 0)
        {
            *(int*)((nint)dialog + 152) = *(int*)((nint)dialog + 152) | 2;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3008) != 0)
        {
            *(int*)((nint)dialog + 152) = *(int*)((nint)dialog + 152) | 1;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3009) != 0)
        {
            *(int*)((nint)dialog + 156) = *(int*)((nint)dialog + 156) | 128;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3010) != 0)
        {
            *(int*)((nint)dialog + 156) = *(int*)((nint)dialog + 156) | 32;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3011) != 0)
        {
            *(int*)((nint)dialog + 156) = *(int*)((nint)dialog + 156) | 16;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3012) != 0)
        {
            *(int*)((nint)dialog + 156) = *(int*)((nint)dialog + 156) | 8;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3013) != 0)
        {
            *(int*)((nint)dialog + 156) = *(int*)((nint)dialog + 156) | 4;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3014) != 0)
        {
            *(int*)((nint)dialog + 156) = *(int*)((nint)dialog + 156) | 2;
        }
        if (IsDlgButtonChecked((CWnd*)dialog, 3015) != 0)
        {
            *(int*)((nint)dialog + 156) = *(int*)((nint)dialog + 156) | 1;
        }
        DialogOnOK((CDialog*)dialog);
    }

    internal static unsafe void PowerDialogDoDataExchange(CPowerDialog* dialog, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetPowerDialogMessageMap(CPowerDialog* dialog)
    {
        return GetPowerDialogThisMessageMap();
    }

    /// <summary>
    /// While 3077 is checked, 3057, 3079 and 3081 are enabled, and 3079 is checked if neither 3079
    /// nor 3081 is, so one of the pair is always selected. When 3077 is unchecked, all three are
    /// disabled, but their check states are left as they were.
    /// </summary>
    internal static unsafe void UpdatePowerDialogControls(CPowerDialog* dialog)
    {
        if (IsDlgButtonChecked((CWnd*)dialog, 3077) != 0)
        {
            EnableWindow(GetDlgItem((CWnd*)dialog, 3057), 1);
            EnableWindow(GetDlgItem((CWnd*)dialog, 3079), 1);
            EnableWindow(GetDlgItem((CWnd*)dialog, 3081), 1);
            if (IsDlgButtonChecked((CWnd*)dialog, 3079) == 0 && IsDlgButtonChecked((CWnd*)dialog, 3081) == 0)
            {
                CheckDlgButton((CWnd*)dialog, 3079, 1u);
            }
        }
        else
        {
            EnableWindow(GetDlgItem((CWnd*)dialog, 3057), 0);
            EnableWindow(GetDlgItem((CWnd*)dialog, 3079), 0);
            EnableWindow(GetDlgItem((CWnd*)dialog, 3081), 0);
        }
    }

    /// <summary>
    /// Empties the two strings at offsets 4 and 8; the command object itself is not freed.
    /// </summary>
    internal static unsafe void DestroyRfpCommand(CRFPCommand* command)
    {
        EmptyString((ATL.CPath*)((nint)command + 4));
        EmptyString((ATL.CPath*)((nint)command + 8));
    }

    /// <summary>
    /// A null control pWndCtl is passed on as a null handle; otherwise the handle at offset 32 of
    /// pWndCtl is used. The result handle is wrapped back into a CWnd.
    /// </summary>
    internal static unsafe CWnd* GetNextTabItem(CWnd* wnd, CWnd* pWndCtl, int bPrevious)
    {
        HWND__* hWndCtrl;
        if (pWndCtl == null)
        {
            hWndCtrl = null;
        }
        else
        {
            hWndCtrl = (HWND__*)(*(int*)((nint)pWndCtl + 32));
        }
        return WndFromHandle(GetNextDlgTabItem(*(int*)((nint)wnd + 32), hWndCtrl, bPrevious));
    }

    internal static unsafe void DestroySetupApp(CSetupApp* app)
    {
        DestroyWinApp((CWinApp*)app);
    }

    /// <summary>
    /// Fixed value of 5000 regardless of the application object.
    /// </summary>
    internal static unsafe uint GetRecoveryPingInterval(CWinApp* app)
    {
        return 5000;
    }

    internal static unsafe void* GetRecoveryParameter(CWinApp* app)
    {
        return null;
    }

    internal static unsafe uint GetRestartFlags(CWinApp* app)
    {
        return 0;
    }

    /// <summary>
    /// Each recovery query below tests one bit of the flags int at offset 172 and returns the
    /// masked bit itself, not 1. For example, this one returns 32 or 0.
    /// </summary>
    internal static unsafe int RestoresAutosavedFiles(CWinApp* app)
    {
        return *(int*)((nint)app + 172) & 32;
    }

    internal static unsafe int ReopensPreviousFiles(CWinApp* app)
    {
        return *(int*)((nint)app + 172) & 16;
    }

    /// <summary>
    /// Returns 8 or 0, so callers must test for nonzero rather than compare with 1.
    /// </summary>
    internal static unsafe int AutosavesAtInterval(CWinApp* app)
    {
        return *(int*)((nint)app + 172) & 8;
    }

    internal static unsafe int AutosavesAtRestart(CWinApp* app)
    {
        return *(int*)((nint)app + 172) & 4;
    }

    internal static unsafe int SupportsRecovery(CWinApp* app)
    {
        return *(int*)((nint)app + 172) & 2;
    }

    /// <summary>
    /// Returns 1 or 0, the lowest bit of the same flags.
    /// </summary>
    internal static unsafe int SupportsRestart(CWinApp* app)
    {
        return *(int*)((nint)app + 172) & 1;
    }

    internal static unsafe uint IsComponentAvailable(CSetup_Component* component)
    {
        return 1;
    }

    internal static unsafe uint GetComponentOptions(CSetup_Component* component)
    {
        return 0;
    }

    /// <summary>
    /// Forwards both frame interfaces to the global context and reports 0 whatever the context does
    /// with them.
    /// </summary>
    internal static unsafe int AttachMainFrame(CSetup_Component* component, IF_MainFrameAddin* _pMainFrameAddin, IF_MainFrameOutput* _pMainFrameOutput)
    {
        ContextAttachMainFrame(g_pContext, _pMainFrameAddin, _pMainFrameOutput);
        return 0;
    }

    /// <summary>
    /// Writes nothing into _lpstrMessage and returns 0 for every error ID.
    /// </summary>
    internal static unsafe int GetComponentErrorMessage(CSetup_Component* component, int _hErrID, sbyte* _lpstrMessage, uint _dwStrSize)
    {
        return 0;
    }

    /// <summary>
    /// Compares the two 16-byte values one byte at a time and returns 0 at the first mismatch. The
    /// counter starts at 16 and the check for 1 happens before each decrement, so it returns 1 once
    /// the 16th byte also matches.
    /// </summary>
    internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        var left = (byte*)rguid1;
        var right = (byte*)rguid2;
        uint remaining = 16;
        while (*left == *right)
        {
            if (remaining == 1)
            {
                return 1;
            }
            remaining = remaining - 1;
            left = left + 1;
            right = right + 1;
        }
        return 0;
    }

    /// <summary>
    /// This and each of the following callbacks read the pointer-sized word at offset 28 of
    /// g_pContext and do nothing when it is 0, so they are harmless before a device context exists.
    /// </summary>
    internal static unsafe void Callback_Program()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextProgram(*(int*)context);
        }
    }

    internal static unsafe void Callback_AllErase()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextAllErase(*(int*)context);
        }
    }

    internal static unsafe void Callback_CompareFile()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextCompareFile(*(int*)context);
        }
    }

    internal static unsafe void Callback_Disconnect()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextDisconnect(*(int*)context);
        }
    }

    internal static unsafe void Callback_BasicSetInfo()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextBasicSetInfo(*(int*)context);
        }
    }

    internal static unsafe void Callback_Connect()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextConnect(*(int*)context);
        }
    }

    internal static unsafe void Callback_BlankCheck()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            // Blank check is started with an extra argument of 0.
            DeviceContextBlankCheck(*(int*)context, 0);
        }
    }

    internal static unsafe void Callback_Erase()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            // Erase is likewise started with an extra argument of 0.
            DeviceContextErase(*(int*)context, 0);
        }
    }

    internal static unsafe void Callback_CheckSum()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextCheckSum(*(int*)context);
        }
    }

    internal static unsafe void Callback_Upload()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextUpload(*(int*)context);
        }
    }

    internal static unsafe void Callback_GetFlashOption()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextGetFlashOption(*(int*)context);
        }
    }

    internal static unsafe void Callback_SetOptionBytes()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextSetOptionBytes(*(int*)context);
        }
    }

    internal static unsafe void Callback_SetSecurity()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextSetSecurity(*(int*)context);
        }
    }

    internal static unsafe void Callback_SetOFS()
    {
        var context = (CDLLContext*)((nint)g_pContext + 28);
        if (*(int*)context != 0)
        {
            DeviceContextSetOFS(*(int*)context);
        }
    }

    /// <summary>
    /// Registers DestroyGlobalContext to run at process exit, so the global context is torn down
    /// after normal shutdown.
    /// </summary>
    internal static unsafe void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)(&DestroyGlobalContext));
    }

    internal static unsafe CRuntimeClass* GetBaudratePageRuntimeClass()
    {
        return GetPropertyPageClass();
    }

    /// <summary>
    /// Binds dialog control 3115 to the control object embedded at offset 168 of the page.
    /// </summary>
    internal static unsafe void BaudratePageDoDataExchange(CWizPageBaudrate* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 3115, (CWnd*)((nint)page + 168));
    }

    internal static unsafe AFX_MSGMAP* GetBaudratePageMessageMap(CWizPageBaudrate* page)
    {
        return GetBaudratePageThisMessageMap();
    }

    /// <summary>
    /// Sets the flag at offset 288 to 1 before the base activation runs, so the page is marked as
    /// visited even if activation is refused.
    /// </summary>
    internal static unsafe int BaudratePageOnSetActive(CWizPageBaudrate* page)
    {
        *(int*)((nint)page + 288) = 1;
        return PropertyPageOnSetActive((CPropertyPage*)page);
    }

    internal static unsafe int BaudratePageOnKickIdle(CWizPageBaudrate* page, uint wParam, int lParam)
    {
        UpdateDialogControls((CWnd*)page, (CCmdTarget*)page, 0);
        return 0;
    }

    /// <summary>
    /// Returns 0 for rates under 1200, or when no setting in 0..255 fits. Otherwise it writes the
    /// error in percent and returns 1. The rate is first rounded to the nearest 100, with 50
    /// rounding up (9650 gives 9700). The divisor is clock (double at 328) / (multiplier (int at
    /// 296) × rate) − 1, rounded to the nearer integer, with ties going down. For example, with
    /// clock 20000000, multiplier 16 and rate 9600, the divisor is 129.21, so the setting is 129
    /// and the error is (20000000/(130·16·9600) − 1)·100 ≈ 0.16.
    /// </summary>
    internal static unsafe int CalculateBaudrateError(CWizPageBaudrate* page, uint dwBitRate, double* dTargetErrorRate)
    {
        if (dwBitRate < 1200)
        {
            return 0;
        }
        var roundedDown = dwBitRate / 100 * 100;
        if (dwBitRate - roundedDown >= 50)
        {
            dwBitRate = roundedDown + 100;
        }
        else
        {
            dwBitRate = roundedDown;
        }
        var clock = *(double*)((nint)page + 328);
        var multiplier = *(int*)((nint)page + 296);
        var divisor = clock / (uint) (multiplier * (int) dwBitRate) - 1.0;
        if (divisor < 0.0)
        {
            return 0;
        }
        uint setting;
        var lower = System.Math.Floor(divisor);
        if (System.Math.Abs(lower - divisor) > System.Math.Abs(ceil(divisor) - divisor))
        {
            setting = (uint) ceil(divisor);
        }
        else
        {
            setting = (uint) lower;
        }
        // Above 255, the calculation is retried with the denominator times 4. For example, clock
        // 20000000, multiplier 16 and rate 1200 gives 1040.67, then 259.42 on the retry, which is
        // still over 255, so 0 is returned.
        if (setting > 255)
        {
            divisor = clock / (uint) (multiplier * (int) dwBitRate << 2) - 1.0;
            lower = System.Math.Floor(divisor);
            if (System.Math.Abs(lower - divisor) > System.Math.Abs(ceil(divisor) - divisor))
            {
                setting = (uint) ceil(divisor);
            }
            else
            {
                setting = (uint) lower;
            }
            if (setting > 255)
            {
                return 0;
            }
            *dTargetErrorRate = (clock / (uint) ((int) (setting + 1) * multiplier * (int) dwBitRate << 2) - 1.0) * 100.0;
        }
        else
        {
            *dTargetErrorRate = (clock / (uint) ((int) (setting + 1) * multiplier * (int) dwBitRate) - 1.0) * 100.0;
        }
        return 1;
    }

    /// <summary>
    /// Sends message 323 to the combo's window handle at offset 32 with the string pointer as
    /// lParam, and returns the control's reply.
    /// </summary>
    internal static unsafe int ComboAddString(CComboBox* combo, char* lpszString)
    {
        return SendMessageW(*(int*)((nint)combo + 32), 323u, 0u, (int)lpszString);
    }

    internal static unsafe int ComboGetCurSel(CComboBox* combo)
    {
        return SendMessageW(*(int*)((nint)combo + 32), 327u, 0u, 0);
    }

    internal static unsafe int ComboSetCurSel(CComboBox* combo, int nSelect)
    {
        return SendMessageW(*(int*)((nint)combo + 32), 334u, (uint)nSelect, 0);
    }

    /// <summary>
    /// The flags are posted rather than sent, so the sheet applies them after this call returns,
    /// once its queue is processed.
    /// </summary>
    internal static unsafe void SetWizardButtons(CPropertySheet* sheet, uint dwFlags)
    {
        PostMessageW(*(int*)((nint)sheet + 32), 1136u, 0u, (int)dwFlags);
    }

    internal static unsafe CRuntimeClass* GetClockPageRuntimeClass()
    {
        return GetPropertyPageClass();
    }

    /// <summary>
    /// Binds six controls to embedded objects 116 bytes apart, from offset 168 to 748. Note that
    /// 3113 maps to 632 and 3112 to 516, out of ID order.
    /// </summary>
    internal static unsafe void ClockPageDoDataExchange(CWizPageClock* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 3041, (CWnd*)((nint)page + 168));
        DDX_Control(pDX, 3107, (CWnd*)((nint)page + 284));
        DDX_Control(pDX, 3109, (CWnd*)((nint)page + 400));
        DDX_Control(pDX, 3113, (CWnd*)((nint)page + 632));
        DDX_Control(pDX, 3112, (CWnd*)((nint)page + 516));
        DDX_Control(pDX, 3128, (CWnd*)((nint)page + 748));
    }

    internal static unsafe AFX_MSGMAP* GetClockPageMessageMap(CWizPageClock* page)
    {
        return GetClockPageThisMessageMap();
    }

    /// <summary>
    /// Marks the page at offset 868 before the base activation, as the other pages do with their
    /// own flag.
    /// </summary>
    internal static unsafe int ClockPageOnSetActive(CWizPageClock* page)
    {
        *(int*)((nint)page + 868) = 1;
        return PropertyPageOnSetActive((CPropertyPage*)page);
    }

    internal static unsafe int ClockPageOnKickIdle(CWizPageClock* page, uint wParam, int lParam)
    {
        UpdateDialogControls((CWnd*)page, (CCmdTarget*)page, 0);
        return 0;
    }

    /// <summary>
    /// The control's reply is reinterpreted as unsigned, so a negative error reply comes back as a
    /// large value.
    /// </summary>
    internal static unsafe uint ComboGetItemData(CComboBox* combo, int nIndex)
    {
        return (uint)SendMessageW(*(int*)((nint)combo + 32), 336u, (uint)nIndex, 0);
    }

    internal static unsafe CRuntimeClass* GetCommunicationPageRuntimeClass()
    {
        return GetPropertyPageClass();
    }

    /// <summary>
    /// Binds four controls: 3114 at offset 168, 3001 at 284, 3055 at 400 and 3119 at 524.
    /// </summary>
    internal static unsafe void CommunicationPageDoDataExchange(CWizPageCommunication* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 3114, (CWnd*)((nint)page + 168));
        DDX_Control(pDX, 3001, (CWnd*)((nint)page + 284));
        DDX_Control(pDX, 3055, (CWnd*)((nint)page + 400));
        DDX_Control(pDX, 3119, (CWnd*)((nint)page + 524));
    }

    internal static unsafe AFX_MSGMAP* GetCommunicationPageMessageMap(CWizPageCommunication* page)
    {
        return GetCommunicationPageThisMessageMap();
    }

    /// <summary>
    /// After base initialization, the parent window (the sheet) is stored at offset 516. Style bits
    /// 8388608 are then added to the control at offset 400. The base result is discarded and 0 is
    /// returned, so the default focus placement is not applied.
    /// </summary>
    internal static unsafe int CommunicationPageOnInitDialog(CWizPageCommunication* page)
    {
        DialogOnInitDialog((CDialog*)page);
        *(int*)((nint)page + 516) = WndFromHandle(GetParent(*(int*)((nint)page + 32)));
        ModifyStyle((CWnd*)((nint)page + 400), 0u, 8388608u, 0u);
        return 0;
    }

    internal static unsafe int CommunicationPageOnSetActive(CWizPageCommunication* page)
    {
        *(int*)((nint)page + 520) = 1;
        return PropertyPageOnSetActive((CPropertyPage*)page);
    }

    internal static unsafe int CommunicationPageOnKickIdle(CWizPageCommunication* page, uint wParam, int lParam)
    {
        UpdateDialogControls((CWnd*)page, (CCmdTarget*)page, 0);
        return 0;
    }

    internal static unsafe CRuntimeClass* GetPinSettingsPageRuntimeClass()
    {
        return GetPropertyPageClass();
    }

    internal static unsafe void PinSettingsPageDoDataExchange(CWizPagePinSettings* page, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetPinSettingsPageMessageMap(CWizPagePinSettings* page)
    {
        return GetPinSettingsPageThisMessageMap();
    }

    /// <summary>
    /// Runs base initialization, then stores the parent window at offset 168 for later use by the
    /// page.
    /// </summary>
    internal static unsafe int PinSettingsPageOnInitDialog(CWizPagePinSettings* page)
    {
        DialogOnInitDialog((CDialog*)page);
        *(int*)((nint)page + 168) = WndFromHandle(GetParent(*(int*)((nint)page + 32)));
        return 0;
    }

    internal static unsafe int PinSettingsPageOnSetActive(CWizPagePinSettings* page)
    {
        *(int*)((nint)page + 172) = 1;
        return PropertyPageOnSetActive((CPropertyPage*)page);
    }

    internal static unsafe int PinSettingsPageOnKickIdle(CWizPagePinSettings* page, uint wParam, int lParam)
    {
        UpdateDialogControls((CWnd*)page, (CCmdTarget*)page, 0);
        return 0;
    }

    /// <summary>
    /// Uses the same bit-to-button mapping as SetDialogModeDirection (3002 through 3008, no button
    /// for 64), applied to this page's checkboxes.
    /// </summary>
    internal static unsafe void SetPageModeDirection(CWizPagePinSettings* page, uint dwModeDirection)
    {
        CheckDlgButton((CWnd*)page, 3002, dwModeDirection & 128);
        CheckDlgButton((CWnd*)page, 3003, dwModeDirection & 32);
        CheckDlgButton((CWnd*)page, 3004, dwModeDirection & 16);
        CheckDlgButton((CWnd*)page, 3005, dwModeDirection & 8);
        CheckDlgButton((CWnd*)page, 3006, dwModeDirection & 4);
        CheckDlgButton((CWnd*)page, 3007, dwModeDirection & 2);
        CheckDlgButton((CWnd*)page, 3008, dwModeDirection & 1);
    }

    /// <summary>
    /// Uses the same mapping as SetDialogModeSetting (3009 through 3015, no button for 64) on the
    /// page.
    /// </summary>
    internal static unsafe void SetPageModeSetting(CWizPagePinSettings* page, uint dwModeSetting)
    {
        CheckDlgButton((CWnd*)page, 3009, dwModeSetting & 128);
        CheckDlgButton((CWnd*)page, 3010, dwModeSetting & 32);
        CheckDlgButton((CWnd*)page, 3011, dwModeSetting & 16);
        CheckDlgButton((CWnd*)page, 3012, dwModeSetting & 8);
        CheckDlgButton((CWnd*)page, 3013, dwModeSetting & 4);
        CheckDlgButton((CWnd*)page, 3014, dwModeSetting & 2);
        CheckDlgButton((CWnd*)page, 3015, dwModeSetting & 1);
    }

    internal static unsafe CRuntimeClass* GetPowerPageRuntimeClass()
    {
        return GetPropertyPageClass();
    }

    internal static unsafe void PowerPageDoDataExchange(CWizPagePower* page, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetPowerPageMessageMap(CWizPagePower* page)
    {
        return GetPowerPageThisMessageMap();
    }

    /// <summary>
    /// Base initialization first, then the parent window is kept at offset 168.
    /// </summary>
    internal static unsafe int PowerPageOnInitDialog(CWizPagePower* page)
    {
        DialogOnInitDialog((CDialog*)page);
        *(int*)((nint)page + 168) = WndFromHandle(GetParent(*(int*)((nint)page + 32)));
        return 0;
    }

    internal static unsafe int PowerPageOnSetActive(CWizPagePower* page)
    {
        *(int*)((nint)page + 172) = 1;
        return PropertyPageOnSetActive((CPropertyPage*)page);
    }

    internal static unsafe int PowerPageOnKickIdle(CWizPagePower* page, uint wParam, int lParam)
    {
        UpdateDialogControls((CWnd*)page, (CCmdTarget*)page, 0);
        return 0;
    }

    /// <summary>
    /// Applies the same enable-and-default rule as UpdatePowerDialogControls, using this page's
    /// controls with the same IDs.
    /// </summary>
    internal static unsafe void UpdatePowerPageControls(CWizPagePower* page)
    {
        if (IsDlgButtonChecked((CWnd*)page, 3077) != 0)
        {
            EnableWindow(GetDlgItem((CWnd*)page, 3057), 1);
            EnableWindow(GetDlgItem((CWnd*)page, 3079), 1);
            EnableWindow(GetDlgItem((CWnd*)page, 3081), 1);
            if (IsDlgButtonChecked((CWnd*)page, 3079) == 0 && IsDlgButtonChecked((CWnd*)page, 3081) == 0)
            {
                CheckDlgButton((CWnd*)page, 3079, 1u);
            }
        }
        else
        {
            EnableWindow(GetDlgItem((CWnd*)page, 3057), 0);
            EnableWindow(GetDlgItem((CWnd*)page, 3079), 0);
            EnableWindow(GetDlgItem((CWnd*)page, 3081), 0);
        }
    }

    internal static unsafe CRuntimeClass* GetWizSheetRuntimeClass()
    {
        return GetPropertySheetClass();
    }

    internal static unsafe AFX_MSGMAP* GetWizSheetMessageMap(CWizSheet* sheet)
    {
        return GetWizSheetThisMessageMap();
    }

    internal static unsafe int WizSheetOnInitDialog(CWizSheet* sheet)
    {
        return PropertySheetOnInitDialog((CPropertySheet*)sheet);
    }

    /// <summary>
    /// With no active page, 1 is returned only while lParam is 2 or less, asking for more idle
    /// passes at first. Otherwise WM_KICKIDLE goes to the active page's window with the same
    /// arguments, and the page's reply is returned; the page handlers here reply 0.
    /// </summary>
    internal static unsafe int WizSheetOnKickIdle(CWizSheet* sheet, uint wParam, int lParam)
    {
        var page = GetActivePage((CPropertySheet*)sheet);
        if (page == null)
        {
            int result;
            if (lParam > 2)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }
        return SendMessageW(*(int*)((nint)page + 32), WM_KICKIDLE, wParam, lParam);
    }

    /// <summary>
    /// The slot holds a GC handle value as a 32-bit int. It is freed and the slot set to 0, so a
    /// slot reading 0 has no live handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeHandle(gg* root)
    {
        var handlePtr = new System.IntPtr(*(int*)root);
        var handle = (System.Runtime.InteropServices.GCHandle)(handlePtr);
        handle.Free();
        *(int*)root = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeHandle(gh* root)
    {
        var handlePtr = new System.IntPtr(*(int*)root);
        var handle = (System.Runtime.InteropServices.GCHandle)(handlePtr);
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Allocates a normal GC handle targeting null and stores its value as a 32-bit int in the
    /// slot; the same slot pointer is returned for chaining.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe gi* AllocateHandle(gi* root)
    {
        var handlePtr = (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)root = (int)handlePtr.ToPointer();
        return root;
    }

    /// <summary>
    /// Frees a slot filled by AllocateHandle, then zeroes it; it must not be called again on a slot
    /// that is already 0.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(gi* root)
    {
        var handlePtr = new System.IntPtr(*(int*)root);
        var handle = (System.Runtime.InteropServices.GCHandle)(handlePtr);
        handle.Free();
        *(int*)root = 0;
    }
}
