/*
 * Wraps MFC and Win32 calls for the device-area screens and the device information behind them.
 * Thin accessors read and write fields at fixed byte offsets of memory areas, erase blocks, tree
 * items and lists. The tree helpers drive a checkbox tree control by sending messages to the
 * window handle stored at offset 32. A tick travels down a subtree through SetItemTicked, and
 * UpdateParentState rolls children's state image indexes up to every ancestor. Page factories free
 * their allocation if construction throws, and the ID-code file fills an OPENFILENAMEW-shaped
 * block in place before showing the save dialog.
 */
using System.Runtime.InteropServices;

// The device area: its address page, sheet, tree control and tree page, the device information
// (memory areas, erase blocks, functions); also the basic-info property control and page, the endian
// mode, flash option and locking dialogs, the hex edit, the ID code file, and their helpers.
internal partial class Module1 {

    /// <summary>
    /// Reports the property grid control class as the base, so runtime class checks treat the
    /// basic-info control as a property grid.
    /// </summary>
    internal static unsafe CRuntimeClass* GetBasicInfoPropertyCtrlBaseClass() {
        return GetPropertyGridCtrlClass();
    }

    /// <summary>
    /// Runs the grid's own focus handling first, then invalidates the whole client area (null
    /// rectangle) with erase, so the control repaints when it gains focus.
    /// </summary>
    internal static unsafe void BasicInfoPropertyCtrlOnSetFocus(CBasicInfoPropertyCtrl* _this, CWnd* pOldWnd) {
        PropertyGridCtrlOnSetFocus((CMFCPropertyGridCtrl*)_this, pOldWnd);
        InvalidateRect(*(int*)((nint)_this + 32), null, 1);
    }

    /// <summary>
    /// Accepts every property: the result is always 1, so no edit is rejected here.
    /// </summary>
    internal static unsafe int ValidateItemData(CMFCPropertyGridCtrl* _this, CMFCPropertyGridProperty* property) {
        return 1;
    }

    internal static unsafe void OnChangeSelection(CMFCPropertyGridCtrl* _this, CMFCPropertyGridProperty* newSelection, CMFCPropertyGridProperty* oldSelection) {
    }

    /// <summary>
    /// Returns an address inside this grid object, the header control embedded at offset 260,
    /// rather than a separately allocated control.
    /// </summary>
    internal static unsafe CMFCHeaderCtrl* GetHeaderCtrl(CMFCPropertyGridCtrl* _this) {
        return (CMFCHeaderCtrl*)((nint)_this + 260);
    }

    /// <summary>
    /// EnableControl and DisableControl pass TRUE or FALSE to EnableWindow for the handle at offset
    /// 32.
    /// </summary>
    internal static unsafe void EnableControl(CWnd* _this) {
        EnableWindow(*(int*)((nint)_this + 32), 1);
    }

    internal static unsafe void DisableControl(CWnd* _this) {
        EnableWindow(*(int*)((nint)_this + 32), 0);
    }

    internal static unsafe void WndDoDataExchange(CWnd* _this, CDataExchange* pDX) {
    }

    internal static unsafe void DumpObject(CObject* _this, CDumpContext* dc) {
    }

    internal static unsafe void AssertValidObject(CObject* _this) {
    }

    internal static unsafe void SerializeObject(CObject* _this, CArchive* ar) {
    }

    /// <summary>
    /// A null rectangle invalidates the whole client area; bErase is passed through unchanged.
    /// </summary>
    internal static unsafe void InvalidateWindow(CWnd* _this, int bErase) {
        InvalidateRect(*(int*)((nint)_this + 32), null, bErase);
    }

    internal static unsafe CRuntimeClass* BasicInfoPropertyPageGetRuntimeClass() {
        return GetBasicInfoPropertyPageClass();
    }

    internal static unsafe void BasicInfoPropertyPageDoDataExchange(CBasicInfoPropertyPage* _this, CDataExchange* pDX) {
    }

    /// <summary>
    /// Refreshing ignores the page itself and updates the shared global context with a second
    /// argument of 0.
    /// </summary>
    internal static unsafe void BasicInfoPropertyPageRefresh(CBasicInfoPropertyPage* _this) {
        UpdateContext(g_pContext, 0);
    }

    /// <summary>
    /// Narrowing the ID to 16 bits and casting it to a pointer forms a MAKEINTRESOURCE-style value,
    /// so the pointer overload loads the template by number.
    /// </summary>
    internal static unsafe int CreateDialog(CDialog* _this, uint nIDTemplate, CWnd* pParentWnd) {
        return CreateDialog(_this, (char*)(ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// AllocateMemory and FreeMemory wrap operator new and delete; memory from one must be released
    /// with the other.
    /// </summary>
    internal static unsafe void* AllocateMemory(uint nSize) {
        return @new(nSize);
    }

    internal static int _AfxInitManaged() {
        return 0;
    }

    internal static unsafe void FreeMemory(void* p) {
        delete(p);
    }

    internal static unsafe CRuntimeClass* GetBasicInfoPropertyPageBaseClass() {
        return GetPropertyPageClass();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsDiffer(CString* str1, char* psz2) {
        int b;
        if (CompareString(str1, psz2) == 0) {
            b = 0;
        } else {
            b = 1;
        }
        return b != 0;
    }

    /// <summary>
    /// Sets the VARIANT type word to 0 (empty) first, so the variant starts empty before the string
    /// is assigned.
    /// </summary>
    internal static unsafe COleVariant* ConstructVariant(COleVariant* r, CString* strSrc) {
        *(short*)r = 0;
        SetVariantString(r, strSrc);
        return r;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsMatch(CString* str1, char* psz2) {
        return CompareString(str1, psz2) == 0;
    }

    internal static unsafe void ClearVariant(COleVariant* _this) {
        VariantClear((tagVARIANT*)_this);
    }

    internal static unsafe COleVariant* ConstructVariant(COleVariant* r, char* lpszSrc) {
        *(short*)r = 0;
        SetVariantString(r, lpszSrc);
        return r;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetboolFromBOOL(int bFlag) {
        int b;
        if (bFlag == 0) {
            b = 0;
        } else {
            b = 1;
        }
        return b != 0;
    }

    internal static int GetBOOLFrombool([MarshalAs(UnmanagedType.U1)] bool bFlag) {
        int r;
        if (!bFlag) {
            r = 0;
        } else {
            r = 1;
        }
        return r;
    }

    /// <summary>
    /// Bits are numbered least significant first within each byte: bit 10 is byte 1, mask 0x04.
    /// Returns 1 when that bit is clear. An out-of-range bit (at or beyond size times 8) returns 0,
    /// the same as a set bit.
    /// </summary>
    internal static unsafe int IsBitAs0(byte* pbyBuffer, int nBufferSize, int nBitNum) {
        if (nBitNum >= nBufferSize << 3) {
            return 0;
        }
        int r;
        if ((byte)(1 << nBitNum % 8 & *(byte*)(nBitNum / 8 + (nint)pbyBuffer)) == 0) {
            r = 1;
        } else {
            r = 0;
        }
        return r;
    }

    /// <summary>
    /// Clears one bit using the same numbering, for example bit 13 is byte 1 AND ~0x20. Returns 1
    /// on success. An out-of-range bit returns 0 and leaves the buffer untouched.
    /// </summary>
    internal static unsafe int SetBitAs0(byte* pbyBuffer, int nBufferSize, int nBitNum) {
        if (nBitNum >= nBufferSize << 3) {
            return 0;
        }
        int r = nBitNum / 8;
        *(sbyte*)((nint)pbyBuffer + r) = (sbyte)(~(1 << nBitNum % 8) & *(byte*)((nint)pbyBuffer + r));
        return 1;
    }

    /// <summary>
    /// A memory area keeps its start at offset 12, size at 16 and attribute at 20.
    /// </summary>
    internal static unsafe uint GetMemAreaStart(CMemArea* _this) {
        return (uint)(*(int*)((nint)_this + 12));
    }

    internal static unsafe uint GetMemAreaSize(CMemArea* _this) {
        return (uint)(*(int*)((nint)_this + 16));
    }

    /// <summary>
    /// The end is inclusive: start 0x1000 with size 0x400 gives 0x13FF. A size of 0 yields start
    /// minus 1, and with start 0 that wraps to 0xFFFFFFFF.
    /// </summary>
    internal static unsafe uint GetMemAreaEnd(CMemArea* _this) {
        return (uint)(*(int*)((nint)_this + 12) + *(int*)((nint)_this + 16) - 1);
    }

    internal static unsafe uint GetMemAreaAttribute(CMemArea* _this) {
        return (uint)(*(int*)((nint)_this + 20));
    }

    /// <summary>
    /// Allocates 604 bytes and constructs in place. If the constructor throws, the finally block
    /// frees the raw block through FreeMemory. A failed allocation returns null.
    /// </summary>
    internal static unsafe CObject* CreateDeviceAreaAddressPage() {
        CDeviceAreaAddressPage* r = (CDeviceAreaAddressPage*)@new(604u);
        bool p = false;
        CDeviceAreaAddressPage* l;
        try {
            if (r != null) {
                l = ConstructDeviceAreaAddressPage(r);
            } else {
                l = null;
            }
            p = true;
        } finally {
            if (!p) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), r);
            }
        }
        return (CObject*)l;
    }

    internal static unsafe CRuntimeClass* GetDeviceAreaAddressPageBaseClass() {
        return GetBasicInfoPropertyPageClass();
    }

    internal static unsafe AFX_MSGMAP* DeviceAreaAddressPageGetMessageMap(CDeviceAreaAddressPage* _this) {
        return GetDeviceAreaAddressPageMessageMap();
    }

    /// <summary>
    /// Fills a LOGFONTW from the font handle at offset 4; 92 is that structure's size in bytes.
    /// </summary>
    internal static unsafe int GetLogFont(CFont* _this, tagLOGFONTW* pLogFont) {
        return GetObjectW(*(int*)((nint)_this + 4), 92, pLogFont);
    }

    /// <summary>
    /// WM_GETFONT (49) asks the window for its font handle, which FontFromHandle wraps in a CFont
    /// object.
    /// </summary>
    internal static unsafe CFont* GetWindowFont(CWnd* _this) {
        return (CFont*)FontFromHandle(SendMessageW(*(int*)((nint)_this + 32), 49u, 0u, 0));
    }

    internal static unsafe CRuntimeClass* GetDeviceAreaSheetBaseClass() {
        return GetPropertySheetClass();
    }

    internal static unsafe AFX_MSGMAP* DeviceAreaSheetGetMessageMap(CDeviceAreaSheet* _this) {
        return GetDeviceAreaSheetMessageMap();
    }

    /// <summary>
    /// On idle, refreshes the command-UI state of the sheet's controls; returns 0.
    /// </summary>
    internal static unsafe int DeviceAreaSheetOnKickIdle(CDeviceAreaSheet* _this, uint wParam, int lParam) {
        UpdateDialogControls((CWnd*)_this, (CCmdTarget*)_this, 0);
        return 0;
    }

    /// <summary>
    /// Checks whether the page pointer at offset 204 is the active page. If so, it commits that
    /// page, marks it modified and sets the flag at 328 to 1. Otherwise it marks the page at 208
    /// modified and sets the flag to 0. Both paths then send command 3071 to the sheet.
    /// </summary>
    internal static unsafe void DeviceAreaSheetSwitchPage(CDeviceAreaSheet* _this) {
        uint g = (uint)(*(int*)((nint)_this + 204));
        if ((nint)GetActivePage((CPropertySheet*)_this) == (nint)(nuint)g) {
            CommitPage(g);
            SetPageModified(*(int*)((nint)_this + 204), 1);
            *(int*)((nint)_this + 328) = 1;
        } else {
            SetPageModified(*(int*)((nint)_this + 208), 1);
            *(int*)((nint)_this + 328) = 0;
        }
        SendSheetCommand((CPropertySheet*)_this, 3071);
    }

    internal static unsafe int GetMemAreaType(CMemArea* _this) {
        return *(int*)((nint)_this + 40);
    }

    /// <summary>
    /// An erase block keeps its start at offset 8 and size at 12. The end is inclusive, start plus
    /// size minus 1.
    /// </summary>
    internal static unsafe uint GetEraseBlockStart(CEraseBlock* _this) {
        return (uint)(*(int*)((nint)_this + 8));
    }

    internal static unsafe uint GetEraseBlockEnd(CEraseBlock* _this) {
        return (uint)(*(int*)((nint)_this + 8) + *(int*)((nint)_this + 12) - 1);
    }

    /// <summary>
    /// A tree item keeps its type at offset 36, memory area pointer at 44, index at 48, address at
    /// 52, tickable flag at 56 and lock/OTP value at 60.
    /// </summary>
    internal static unsafe int GetAreaItemType(CDeviceAreaItem* _this) {
        return *(int*)((nint)_this + 36);
    }

    internal static unsafe CMemArea* GetAreaItemMemArea(CDeviceAreaItem* _this) {
        return (CMemArea*)*(int*)((nint)_this + 44);
    }

    internal static unsafe int GetAreaItemIndex(CDeviceAreaItem* _this) {
        return *(int*)((nint)_this + 48);
    }

    internal static unsafe uint GetAreaItemAddress(CDeviceAreaItem* _this) {
        return (uint)(*(int*)((nint)_this + 52));
    }

    internal static unsafe eMemAreaLockOTP GetAreaItemLockOTP(CDeviceAreaItem* _this) {
        return (eMemAreaLockOTP)(*(int*)((nint)_this + 60));
    }

    internal static unsafe AFX_MSGMAP* DeviceAreaTreeGetMessageMap(CDeviceAreaTreeListCtrl* _this) {
        return GetDeviceAreaTreeListCtrlMessageMap();
    }

    internal static unsafe void DeviceAreaTreeOnMouseClick(CDeviceAreaTreeListCtrl* _this, uint nFlags, CPoint point) {
    }

    /// <summary>
    /// Frees this item's data, then clears its lParam (mask 4), so a later pass over the same item
    /// finds null and skips it. It then recurses depth first through children and siblings.
    /// </summary>
    internal static unsafe void DeleteItemData(CDeviceAreaTreeListCtrl* _this, _TREEITEM* selectedItem) {
        _TREEITEM* t;
        CDeviceAreaItem* r = GetTreeItemData((CTreeCtrl*)_this, selectedItem);
        if (r != null) {
            DestroyStringList((CStringList*)r);
            delete(r);
            SetTreeItem((CTreeCtrl*)_this, selectedItem, 4u, 0, 0, 0, 0u, 0u, 0);
        }
        // 4362 is TVM_GETNEXTITEM: flag 4 fetches the first child and flag 1 the next sibling.
        t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, (int)selectedItem);
        if (t != null) {
            do {
                DeleteItemData(_this, t);
                t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
            } while (t != null);
        }
    }

    /// <summary>
    /// Only items whose data has a nonzero tickable flag at 56 change their state image (bits
    /// 12–15, mask 0xF000). Index 2 means ticked and 1 unticked, so bTicked 1 writes 0x2000. Items
    /// without data keep their state, but their children are still visited.
    /// </summary>
    internal static unsafe void SetItemTicked(CDeviceAreaTreeListCtrl* _this, _TREEITEM* selectedItem, int bTicked) {
        _TREEITEM* l;
        CDeviceAreaItem* p = GetTreeItemData((CTreeCtrl*)_this, selectedItem);
        if (p != null && *(int*)((nint)p + 56) != 0) {
            int t;
            if (bTicked == 0) {
                t = 1;
            } else {
                t = 2;
            }
            int r = t;
            SetTreeItem((CTreeCtrl*)_this, selectedItem, 8u, 0, 0, 0, (uint)(r << 12), 61440u, 0);
        }
        l = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, (int)selectedItem);
        if (l != null) {
            do {
                SetItemTicked(_this, l, bTicked);
                l = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)l);
            } while (l != null);
        }
    }

    /// <summary>
    /// -65536 is TVI_ROOT. The walk takes the root's first item, then that item's children. Each
    /// child that has children of its own is passed to UpdateParentState, which also climbs to the
    /// ancestors.
    /// </summary>
    internal static unsafe void UpdateParentStates(CDeviceAreaTreeListCtrl* _this) {
        _TREEITEM* t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, -65536);
        t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, (int)t);
        if (t != null) {
            do {
                if (SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, (int)t) != 0) {
                    UpdateParentState(_this, t);
                }
                t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
            } while (t != null);
        }
    }

    /// <summary>
    /// Derives a parent's state image from its children. Children 2,2 give 2, children 1,2 give 3,
    /// and any child at 3 gives 3. Leading children with state 0 are skipped, and a childless
    /// parent gets 1. The loop then repeats for the next ancestor.
    /// </summary>
    internal static unsafe void UpdateParentState(CDeviceAreaTreeListCtrl* _this, _TREEITEM* parentItem) {
        while (true) {
            _TREEITEM* t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, (int)parentItem);
            int p;
            int r = 1;
            if (t != null) {
                do {
                    p = (int)(GetTreeItemState((CTreeCtrl*)_this, t, 61440u) >> 12);
                    HWND__* t_ = (HWND__*)*(int*)((nint)_this + 32);
                    if (SendMessageW(t_, 4362u, 1u, (int)t) != 0) {
                        while (p == 0) {
                            t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
                            p = (int)(GetTreeItemState((CTreeCtrl*)_this, t, 61440u) >> 12);
                            t_ = (HWND__*)*(int*)((nint)_this + 32);
                            if (SendMessageW(t_, 4362u, 1u, (int)t) == 0) {
                                break;
                            }
                        }
                    }
                    if (SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t) == 0) {
                        r = p;
                        break;
                    }
                    int t_1;
                    _TREEITEM* t_2 = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
                    t_1 = (int)(GetTreeItemState((CTreeCtrl*)_this, t_2, 61440u) >> 12);
                    if (t_1 == 0) {
                        r = p;
                        break;
                    }
                    // A mismatch between neighbours, or any child already mixed (3), makes the
                    // parent mixed.
                    if (p != t_1 || p == 3) {
                        r = 3;
                        break;
                    }
                    r = p;
                    t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
                } while (t != null);
            }
            SetTreeItem((CTreeCtrl*)_this, parentItem, 8u, 0, 0, 0, (uint)(r << 12), 61440u, 0);
            // Flag 3 asks for the parent. The loop stops at the top level; otherwise each ancestor
            // is recomputed, so a change deep in the tree reaches the root.
            if (SendMessageW(*(int*)((nint)_this + 32), 4362u, 3u, (int)parentItem) == 0) {
                break;
            }
            parentItem = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 3u, (int)parentItem);
        }
    }

    /// <summary>
    /// Ticks every top-level item and its whole subtree, then redraws.
    /// </summary>
    internal static unsafe void TickAll(CDeviceAreaTreeListCtrl* _this) {
        _TREEITEM* t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, -65536);
        if (t != null) {
            do {
                SetItemTicked(_this, t, 1);
                t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
            } while (t != null);
        }
        RefreshTree(_this);
    }

    /// <summary>
    /// Clears ticks per top-level item, then recomputes parent states from their children before
    /// redrawing.
    /// </summary>
    internal static unsafe void ResetTree(CDeviceAreaTreeListCtrl* _this) {
        _TREEITEM* t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, -65536);
        if (t != null) {
            do {
                ClearItemTicks(_this, t);
                t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
            } while (t != null);
        }
        UpdateParentStates(_this);
        RefreshTree(_this);
    }

    /// <summary>
    /// Appends matches from each top-level subtree to pstrList without clearing it first;
    /// bIncludeMemArea is passed through to CollectCheckedItems.
    /// </summary>
    internal static unsafe void GetCheckedList(CDeviceAreaTreeListCtrl* _this, CStringList* pstrList, int bIncludeMemArea) {
        _TREEITEM* t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, -65536);
        if (t != null) {
            do {
                CollectCheckedItems(_this, t, pstrList, bIncludeMemArea);
                t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
            } while (t != null);
        }
    }

    /// <summary>
    /// Item data must be freed while the items still exist, because it is reached through the tree.
    /// Only then does TVM_DELETEITEM (4353) with TVI_ROOT remove every item, before the window is
    /// destroyed.
    /// </summary>
    internal static unsafe int DestroyTree(CDeviceAreaTreeListCtrl* _this) {
        _TREEITEM* t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, -65536);
        if (t != null) {
            do {
                DeleteItemData(_this, t);
                t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
            } while (t != null);
        }
        SendMessageW(*(int*)((nint)_this + 32), 4353u, 0u, -65536);
        return DestroyWindowBase((CWnd*)_this);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsDiffer(CString* str1, CString* str2) {
        int b;
        if (CompareString(str1, GetString((CSimpleString*)str2)) == 0) {
            b = 0;
        } else {
            b = 1;
        }
        return b != 0;
    }

    /// <summary>
    /// The list count lives at offset 12; the result is 1 only when it is zero.
    /// </summary>
    internal static unsafe int IsStringListEmpty(CStringList* _this) {
        return *(int*)((nint)_this + 12) == 0 ? 1 : 0;
    }

    /// <summary>
    /// TVM_EXPAND (4354) with nCode choosing expand, collapse or toggle.
    /// </summary>
    internal static unsafe int ExpandTreeItem(CTreeCtrl* _this, _TREEITEM* hItem, uint nCode) {
        return SendMessageW(*(int*)((nint)_this + 32), 4354u, nCode, (int)hItem);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsMatch(CString* str1, CString* str2) {
        return CompareString(str1, GetString((CSimpleString*)str2)) == 0;
    }

    /// <summary>
    /// Stores left, top, right, bottom in that order and returns the same pointer.
    /// </summary>
    internal static unsafe CRect* ConstructRect(CRect* rect, int l, int t, int r, int b) {
        *(int*)rect = l;
        *(int*)((nint)rect + 4) = t;
        *(int*)((nint)rect + 8) = r;
        *(int*)((nint)rect + 12) = b;
        return rect;
    }

    /// <summary>
    /// GetNextVisibleItem uses flag 6 (next visible) and GetFirstVisibleItem uses flag 5 (first
    /// visible); GetVisibleCount sends TVM_GETVISIBLECOUNT.
    /// </summary>
    internal static unsafe _TREEITEM* GetNextVisibleItem(CTreeCtrl* _this, _TREEITEM* hItem) {
        return (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 6u, (int)hItem);
    }

    internal static unsafe uint GetVisibleCount(CTreeCtrl* _this) {
        return (uint)SendMessageW(*(int*)((nint)_this + 32), 4368u, 0u, 0);
    }

    internal static unsafe _TREEITEM* GetFirstVisibleItem(CTreeCtrl* _this) {
        return (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 5u, 0);
    }

    /// <summary>
    /// A null position throws. The string sits 8 bytes into the node, after its next and previous
    /// links.
    /// </summary>
    internal static unsafe CString* GetStringAt(CStringList* _this, __POSITION* position) {
        if (position == null) {
            AfxThrowInvalidArgException();
        }
        return (CString*)((nint)position + 8);
    }

    internal static unsafe AFX_MSGMAP* LockingTreeGetMessageMap(CDeviceAreaTreeListCtrlLocking* _this) {
        return GetDeviceAreaTreeListCtrlLockingMessageMap();
    }

    /// <summary>
    /// With a null list nothing is collected. Otherwise each top-level item's subtree is handed to
    /// CollectLockingItems.
    /// </summary>
    internal static unsafe void GetLockingList(CDeviceAreaTreeListCtrlLocking* _this, CStringList* pstrList) {
        _TREEITEM* t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, -65536);
        if (pstrList != null) {
            while (t != null) {
                CollectLockingItems(_this, t, pstrList);
                t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
            }
        }
    }

    internal static unsafe AFX_MSGMAP* OtpTreeGetMessageMap(CDeviceAreaTreeListCtrlOTP* _this) {
        return GetDeviceAreaTreeListCtrlOTPMessageMap();
    }

    /// <summary>
    /// Same walk as GetLockingList, but each subtree goes to CollectOtpItems.
    /// </summary>
    internal static unsafe void GetOtpList(CDeviceAreaTreeListCtrlOTP* _this, CStringList* pstrList) {
        _TREEITEM* t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 4u, -65536);
        if (pstrList != null) {
            while (t != null) {
                CollectOtpItems(_this, t, pstrList);
                t = (_TREEITEM*)SendMessageW(*(int*)((nint)_this + 32), 4362u, 1u, (int)t);
            }
        }
    }

    /// <summary>
    /// The overlay value is read from offset 16, the same field SetEraseBlockOverlay writes.
    /// </summary>
    internal static unsafe uint GetEraseBlockOverlay(CEraseBlock* _this) {
        return (uint)(*(int*)((nint)_this + 16));
    }

    /// <summary>
    /// Same pattern as CreateDeviceAreaAddressPage, with a 180-byte object.
    /// </summary>
    internal static unsafe CObject* CreateDeviceAreaTreePage() {
        CDeviceAreaTreePage* r = (CDeviceAreaTreePage*)@new(180u);
        bool p = false;
        CDeviceAreaTreePage* l;
        try {
            if (r != null) {
                l = ConstructDeviceAreaTreePage(r);
            } else {
                l = null;
            }
            p = true;
        } finally {
            if (!p) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), r);
            }
        }
        return (CObject*)l;
    }

    internal static unsafe CRuntimeClass* GetDeviceAreaTreePageBaseClass() {
        return GetBasicInfoPropertyPageClass();
    }

    internal static unsafe void DeviceAreaTreePageDoDataExchange(CDeviceAreaTreePage* _this, CDataExchange* pDX) {
        // Binds check box 3117 to the int at offset 168, in both directions depending on pDX.
        DDX_Check(pDX, 3117, (int*)((nint)_this + 168));
    }

    internal static unsafe AFX_MSGMAP* DeviceAreaTreePageGetMessageMap(CDeviceAreaTreePage* _this) {
        return GetDeviceAreaTreePageMessageMap();
    }

    internal static unsafe void ReleaseContext(CDLLContext* _this) {
        // Releases each handle held by the context in this order, settings last, with an extra
        // argument of 1.
        ReleaseDeviceManager(*(int*)((nint)_this + 32));
        ReleaseDeviceInfo(*(int*)((nint)_this + 36));
        ReleaseOperation(*(int*)((nint)_this + 44));
        ReleaseProgrammer(*(int*)((nint)_this + 48));
        ReleaseLog(*(int*)((nint)_this + 52));
        ReleaseSettings(*(int*)((nint)_this + 40), 1);
    }

    internal static unsafe WizardInfo.ClockInfo* CopyClockInfo(WizardInfo.ClockInfo* _this, WizardInfo.ClockInfo* source) {
        // Copies member by member. The strings at offsets 0 and 32 go through CopyString, then the
        // three doubles and the ints at 36–44. Returns this so assignments can chain.
        CopyString((CString*)_this, (CString*)source);
        *(double*)((nint)_this + 8) = *(double*)((nint)source + 8);
        *(double*)((nint)_this + 16) = *(double*)((nint)source + 16);
        *(double*)((nint)_this + 24) = *(double*)((nint)source + 24);
        CopyString((CString*)((nint)_this + 32), (CString*)((nint)source + 32));
        *(int*)((nint)_this + 36) = *(int*)((nint)source + 36);
        *(int*)((nint)_this + 40) = *(int*)((nint)source + 40);
        *(int*)((nint)_this + 44) = *(int*)((nint)source + 44);
        return _this;
    }

    /// <summary>
    /// The head node is at offset 4 and the count at 12.
    /// </summary>
    internal static unsafe __POSITION* GetStringListHeadPosition(CStringList* _this) {
        return (__POSITION*)*(int*)((nint)_this + 4);
    }

    internal static unsafe int GetStringListCount(CStringList* _this) {
        return *(int*)((nint)_this + 12);
    }

    internal static unsafe void EndianModeDialogDestroy(CEndianModeDialog* _this) {
        DestroyDialogBase((CDialog*)_this);
    }

    internal static unsafe void EndianModeDialogDoDataExchange(CEndianModeDialog* _this, CDataExchange* pDX) {
    }

    internal static unsafe int EndianModeDialogOnInitDialog(CEndianModeDialog* _this) {
        // Unchecks both radio buttons, then checks 3141 when the flag at 148 is nonzero, otherwise
        // 3142. Returning 1 lets the system set the default focus.
        DialogOnInitDialog((CDialog*)_this);
        CheckDlgButton((CWnd*)_this, 3141, 0u);
        CheckDlgButton((CWnd*)_this, 3142, 0u);
        if (*(int*)((nint)_this + 148) != 0) {
            CheckDlgButton((CWnd*)_this, 3141, 1u);
        } else {
            CheckDlgButton((CWnd*)_this, 3142, 1u);
        }
        return 1;
    }

    internal static unsafe void EndianModeDialogOnOK(CEndianModeDialog* _this) {
        // Stores the radio choice back into the flag at 148 before the base OnOK closes the
        // dialog.
        if (IsDlgButtonChecked((CWnd*)_this, 3141) != 0u) {
            *(int*)((nint)_this + 148) = 1;
        } else {
            *(int*)((nint)_this + 148) = 0;
        }
        DialogOnOK((CDialog*)_this);
    }

    internal static unsafe void FlashOptionDialogDoDataExchange(CFlashOptionDialog* _this, CDataExchange* pDX) {
        // Attaches control 3135 to the member window object at offset 148.
        DDX_Control(pDX, 3135, (CWnd*)((nint)_this + 148));
    }

    internal static unsafe AFX_MSGMAP* HexEditGetMessageMap(CHexEdit* _this) {
        return GetHexEditMessageMap();
    }

    /// <summary>
    /// When hex-only mode is off every character passes through. When it is on, hex digits and
    /// non-printable keys such as backspace pass, except code 163, which is dropped like any other
    /// printable character by not calling the default handler.
    /// </summary>
    internal static unsafe void HexEditOnChar(CHexEdit* _this, uint nChar, uint nRepCnt, uint nFlags) {
        if (*(int*)((nint)_this + 116) == 0) {
            DefaultHandler((CWnd*)_this);
        } else if (isxdigit((int)nChar) != 0) {
            DefaultHandler((CWnd*)_this);
        } else if (isprint((int)nChar) == 0 && nChar != 163u) {
            DefaultHandler((CWnd*)_this);
        }
    }

    internal static unsafe void SetHexOnly(CHexEdit* _this, int bHexOnly) {
        *(int*)((nint)_this + 116) = bHexOnly;
        if (bHexOnly != 0) {
            SendMessageW(*(int*)((nint)_this + 32), 197u, 8u, 0);
        } else {
            SendMessageW(*(int*)((nint)_this + 32), 197u, 0u, 0);
        }
    }

    internal static unsafe void HexEditOnSetFocus(CHexEdit* _this, CWnd* pOldWnd) {
        WndOnSetFocus((CWnd*)_this, pOldWnd);
    }

    internal static unsafe int CreateFont(CFont* _this, int nHeight, int nWidth, int nEscapement, int nOrientation, int nWeight, byte bItalic, byte bUnderline, byte cStrikeOut, byte nCharSet, byte nOutPrecision, byte nClipPrecision, byte nQuality, byte nPitchAndFamily, char* lpszFacename) {
        // Creates the GDI font and attaches the handle to this CFont, returning AttachGdiObject's
        // result.
        return AttachGdiObject((CGdiObject*)_this, CreateFontW(nHeight, nWidth, nEscapement, nOrientation, nWeight, bItalic, bUnderline, cStrikeOut, nCharSet, nOutPrecision, nClipPrecision, nQuality, nPitchAndFamily, lpszFacename));
    }

    internal static unsafe CIDCodeFile* ConstructIDCodeFile(CIDCodeFile* _this) {
        // the file dialog's structure: its size (OPENFILENAMEW of 32-bit code) and the path buffer's length
        *(int*)_this = 88;
        *(int*)((nint)_this + 32) = 260;
        return _this;
    }

    internal static unsafe void DestroyIDCodeFile(CIDCodeFile* _this) {
    }

    internal static unsafe int ShowSaveDialog(CIDCodeFile* _this) {
        int r = 0;
        *(int*)((nint)_this + 44) = (int)GetString((CSimpleString*)((nint)g_pContext + 80));
        *(int*)((nint)_this + 28) = (int)((nint)_this + 1128);
        *(int*)((nint)_this + 52) = 4098;
        if (GetSaveFileNameW((tagOFNW*)_this) != 0) {
            r = 1;
        }
        return r;
    }

    internal static unsafe void SetFileName(CIDCodeFile* _this, char* pszFile) {
        // Copies into the 260-character buffer at offset 608; a null name leaves it unchanged.
        if (pszFile != null) {
            wcscpy_s((char*)((nint)_this + 608), 260u, pszFile);
        }
    }

    internal static unsafe void GetIDCode(CIDCodeFile* _this, byte* pbyID, int nIDCodeLen) {
        // Copies nIDCodeLen bytes from offset 1648 into the caller's buffer, which must hold at
        // least that many; a null buffer is skipped.
        if (pbyID != null) {
            memcpy_s(pbyID, (uint)nIDCodeLen, (void*)((nint)_this + 1648), (uint)nIDCodeLen);
        }
    }

    internal static unsafe void LockingDialogDoDataExchange(CLockingDialog* _this, CDataExchange* pDX) {
    }

    internal static unsafe void InitDeviceFuncInfo(DeviceFuncInfo* _this) {
        *(int*)_this = 0;
        *(int*)((nint)_this + 4) = 0;
        *(int*)((nint)_this + 8) = 0;
        *(int*)((nint)_this + 12) = 0;
        *(int*)((nint)_this + 16) = 0;
        *(int*)((nint)_this + 20) = 0;
        *(int*)((nint)_this + 24) = 0;
        *(int*)((nint)_this + 28) = 0;
        *(int*)((nint)_this + 32) = 0;
        *(int*)((nint)_this + 36) = 0;
        *(int*)((nint)_this + 40) = 0;
        *(int*)((nint)_this + 44) = 0;
        *(int*)((nint)_this + 48) = 0;
        *(int*)((nint)_this + 52) = 0;
        *(int*)((nint)_this + 56) = 0;
        *(int*)((nint)_this + 60) = 0;
        *(int*)((nint)_this + 68) = 0;
        *(int*)((nint)_this + 72) = 0;
        *(int*)((nint)_this + 76) = 0;
        *(int*)((nint)_this + 84) = 0;
        *(int*)((nint)_this + 80) = 0;
    }

    internal static unsafe void SetEraseBlockOverlay(CEraseBlock* _this, uint dwOverlay) {
        *(int*)((nint)_this + 16) = (int)dwOverlay;
    }

    internal static unsafe void SetEraseBlockLockable(CEraseBlock* _this, int bLockable) {
        *(int*)((nint)_this + 24) = bLockable;
    }

    internal static unsafe void ClassifyEraseBlock(CManage_DeviceInfo* _this, CEraseBlock* rBlock) {
        // Resets the block's category at offset 40 to 0. It then scans the memory-area list (head
        // at 196) for the first area that fully contains the block. For example, a block at 0x2000
        // of size 0x800 ends at 0x27FF and fits an area spanning 0x0–0xFFFF.
        CMemArea* k = null;
        __POSITION* t;
        uint r;
        uint p = (uint)(*(int*)((nint)rBlock + 8));
        CObList.CNode* r_;
        uint r__1;
        uint t_ = p;
        bool found = false;
        r__1 = p + (uint)(*(int*)((nint)rBlock + 12)) - 1u;
        t = (__POSITION*)*(int*)((nint)_this + 196);
        *(int*)((nint)rBlock + 40) = 0;
        while (t != null) {
            r_ = (CObList.CNode*)t;
            // The link is advanced before the node's data (at offset 8) is read, so the loop
            // continues correctly after a break.
            t = (__POSITION*)*(int*)t;
            k = (CMemArea*)*(int*)((nint)r_ + 8);
            r = (uint)(*(int*)((nint)k + 12));
            if (r <= t_ && r__1 <= (uint)((int)r + *(int*)((nint)k + 16) - 1)) {
                found = true;
                break;
            }
        }
        if (found) {
            // The category is 1, 2 or 3 from the first type test that matches, checked in this
            // order; no match, or no containing area, leaves 0.
            if (IsMemAreaType1(k) == 1) {
                *(int*)((nint)rBlock + 40) = 1;
            } else if (IsMemAreaType2(k) == 1) {
                *(int*)((nint)rBlock + 40) = 2;
            } else {
                *(int*)((nint)rBlock + 40) = IsMemAreaType3(k) != 1 ? 0 : 3;
            }
        }
    }

    internal static unsafe CEraseBlock* GetEraseBlockAt(CManage_DeviceInfo* _this, int index) {
        __POSITION* t;
        CEraseBlock* r = null;
        // Negative indexes return null without searching; FindIndex on the erase-block list at
        // offset 220 also yields null when the index is past the end.
        if (index < 0) {
            return null;
        }
        t = FindIndex((CObList*)((nint)_this + 220), index);
        if (t != null) {
            r = (CEraseBlock*)*(int*)((nint)t + 8);
        }
        return r;
    }

    internal static unsafe int IsFunctionSupported(CManage_DeviceInfo* _this, int nFuncType) {
        // The device kind at offset 16 decides. Kind 2 supports only function 1, kind 3 defers to
        // GetFuncSupportType3, and any other kind supports nothing.
        uint t = (uint)(*(int*)((nint)_this + 16));
        if (t == 2u) {
            if (nFuncType == 1) {
                return GetFuncSupportType2(_this);
            }
            return 0;
        }
        if (t == 3u) {
            return GetFuncSupportType3(_this, nFuncType);
        }
        return 0;
    }

    internal static unsafe int IsFunctionEnabled(CManage_DeviceInfo* _this, int nFuncType) {
        // Unlike the support check, the default here is enabled (1). Kind 2 with a function other
        // than 1, and any unknown kind, report 1.
        int t = 1;
        uint r = (uint)(*(int*)((nint)_this + 16));
        if (r == 2u) {
            if (nFuncType == 1) {
                t = GetFuncEnableType2(_this);
            }
        } else if (r == 3u) {
            t = GetFuncEnableType3(_this, nFuncType);
        }
        return t;
    }

    internal static unsafe __POSITION* GetOperationListHead(OperationList* _this) {
        return (__POSITION*)*(int*)((nint)_this + 4);
    }

    internal static unsafe void delete(void* p, void* place) {
    }

    internal static unsafe CObject** GetNextObject(CObList* _this, __POSITION** rPosition) {
        // Returns the address of the current node's data and moves *rPosition to the next node.
        // The caller iterates from the head position until it becomes null. A null position
        // throws.
        CObList.CNode* node = (CObList.CNode*)*(int*)rPosition;
        if (node == null) {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)node;
        return (CObject**)((nint)node + 8);
    }

    internal static unsafe __POSITION* GetObListHeadPosition(CObList* _this) {
        return (__POSITION*)*(int*)((nint)_this + 4);
    }

    internal static unsafe void DestroyProgramOptionInfo(DetailInfo.ProgramOptionInfo* _this) {
        // Destroys the string member at offset 4, the only non-integer field of this structure.
        DestroyString((CString*)((nint)_this + 4));
    }

    internal static unsafe void DestroyOffsetOptionInfo(DetailInfo.OffsetOptionInfo* _this) {
        DestroyString((CString*)((nint)_this + 4));
    }

    internal static unsafe uint GetEraseBlockSize(CEraseBlock* _this) {
        return (uint)(*(int*)((nint)_this + 12));
    }

    internal static unsafe void SetEraseBlockDirty(CEraseBlock* _this, short nDirty) {
        *(short*)((nint)_this + 20) = nDirty;
    }

    internal static unsafe CRuntimeClass* GetManageOperationBaseClass() {
        return GetPropertyPageClass();
    }

    internal static unsafe AFX_MSGMAP* ManageOperationGetMessageMap(CManage_Operation* _this) {
        return GetManageOperationMessageMap();
    }

    internal static unsafe DetailInfo.ProgramOptionInfo* CopyProgramOptionInfo(DetailInfo.ProgramOptionInfo* _this, DetailInfo.ProgramOptionInfo* source) {
        *(int*)_this = *(int*)source;
        CopyString((CString*)((nint)_this + 4), (CString*)((nint)source + 4));
        *(int*)((nint)_this + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)_this + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)_this + 16) = *(int*)((nint)source + 16);
        *(int*)((nint)_this + 20) = *(int*)((nint)source + 20);
        *(int*)((nint)_this + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)_this + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)_this + 32) = *(int*)((nint)source + 32);
        *(int*)((nint)_this + 36) = *(int*)((nint)source + 36);
        *(int*)((nint)_this + 40) = *(int*)((nint)source + 40);
        *(int*)((nint)_this + 44) = *(int*)((nint)source + 44);
        *(int*)((nint)_this + 48) = *(int*)((nint)source + 48);
        return _this;
    }

    internal static unsafe int IsOperationListEmpty(OperationList* _this) {
        return *(int*)((nint)_this + 12) == 0 ? 1 : 0;
    }

    internal static unsafe MyOperation* GetOperationListHeadItem(OperationList* _this) {
        // An empty list throws instead of returning null. The item is stored 8 bytes into the head
        // node.
        uint t = (uint)(*(int*)((nint)_this + 4));
        if (t == 0u) {
            AfxThrowInvalidArgException();
        }
        return (MyOperation*)(t + 8u);
    }

    internal static unsafe int SplitPath(char* _Path, DriveBuffer* _Drive, PathBuffer* _Dir, PathBuffer* _Name, PathBuffer* _Ext) {
        // The buffer sizes passed are 3 characters for the drive and 256 for each other part, so
        // the caller's buffers must be at least that large.
        return _wsplitpath_s(_Path, (char*)_Drive, 3u, (char*)_Dir, 256u, (char*)_Name, 256u, (char*)_Ext, 256u);
    }

    internal static unsafe void RemoveAllItems(ItemList* _this) {
        ItemList.CNode* t = (ItemList.CNode*)*(int*)((nint)_this + 4);
        if (t != null) {
            do {
                t = (ItemList.CNode*)*(int*)t;
            } while (t != null);
        }
        *(int*)((nint)_this + 12) = 0;
        *(int*)((nint)_this + 16) = 0;
        *(int*)((nint)_this + 8) = 0;
        *(int*)((nint)_this + 4) = 0;
        FreePlexChain(*(int*)((nint)_this + 20));
        *(int*)((nint)_this + 20) = 0;
    }
}
