// Stand-in for the window side of the Windows API and MFC: window records, messages, dialogs,
// data exchange, timers, GDI fonts and bitmaps, module state, exceptions, time.
#include "win.h"
#include <cstring>
#include <cstdio>
#include <ctime>
#include <unistd.h>

#define OBJ(p) ((void*)P(S(p)))

// exceptions: raised in managed code by the thrower the C# side registers (kind, cause)
typedef void (*thrower_t)(int kind, int cause);
static thrower_t g_thrower;
EXPORT void Stub_SetThrower(thrower_t t) { g_thrower = t; }
static void raise(int kind, int cause) { if (g_thrower) g_thrower(kind, cause); fprintf(stderr, "stub: exception %d/%d\n", kind, cause); }
EXPORT void Stub_Raise(int kind, int cause) { raise(kind, cause); }
EXPORT void AfxThrowArchiveException(int cause, const WCHAR* name) { raise(1, cause); }
EXPORT void AfxThrowInvalidArgException() { raise(2, 0); }
EXPORT void AfxThrowMemoryException() { raise(3, 0); }

// time
static uint64_t now_ms() { timespec t; clock_gettime(CLOCK_MONOTONIC, &t); return (uint64_t)t.tv_sec * 1000 + t.tv_nsec / 1000000; }
EXPORT u32 timeGetTime() { return (u32)now_ms(); }
EXPORT u32 timeBeginPeriod(u32) { return 0; }
EXPORT u32 timeEndPeriod(u32) { return 0; }
EXPORT void Sleep(u32 ms) { usleep((useconds_t)ms * 1000); }

// module state: resource handle at 12
EXPORT void* AfxGetModuleState() {
    static void* state = nullptr;
    if (!state) { state = arena_alloc(64); slot(state, 12) = 0x400000 >> 12; }
    return state;
}

// GDI: fonts keep their LOGFONT, bitmaps their resource id; handles are small numbers
struct Gdi { int kind; std::vector<char> data; u32 res; u32 wrapper; };
static std::map<u32, Gdi> g_gdi;
static u32 g_next_gdi = 0x2000;
static u32 gdi_new(int kind, const void* data, size_t n, u32 res) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    Gdi o{kind, std::vector<char>((const char*)data, (const char*)data + n), res, 0};
    g_gdi[++g_next_gdi] = o;
    return g_next_gdi;
}
EXPORT void* CreateFontIndirectW(const void* lf) { return P(gdi_new(1, lf, 92, 0)); }
EXPORT int GetObjectW(void* h, int n, void* out) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    auto it = g_gdi.find(H(h));
    if (it == g_gdi.end()) return 0;
    int len = (int)it->second.data.size();
    if (!out) return len;
    if (n > len) n = len;
    memcpy(out, it->second.data.data(), n);
    return n;
}
// LoadImageW: a bitmap resource is a placeholder record keeping its id
EXPORT void* LoadImageW(void* inst, const WCHAR* name, u32 type, int cx, int cy, u32 flags) {
    u32 id = H(name);
    if (id > 0xFFFF) return nullptr;
    return P(gdi_new(2, "", 0, id));
}
EXPORT u32 Stub_BitmapResource(void* h) { std::lock_guard<std::recursive_mutex> g(g_lock); auto it = g_gdi.find(H(h)); return it == g_gdi.end() ? 0 : it->second.res; }
EXPORT void* GdiObject_FromHandle(void* h) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    auto it = g_gdi.find(H(h));
    if (it == g_gdi.end()) return nullptr;
    if (!it->second.wrapper) { void* o = arena_alloc(8); slot(o, 4) = it->first; it->second.wrapper = S(o); }
    return P(it->second.wrapper);
}
EXPORT int GdiObject_Attach(void* obj, void* h) { obj = OBJ(obj); if (!H(h)) return 0; slot(obj, 4) = H(h); return 1; }
EXPORT int GdiObject_DeleteObject(void* obj) {
    obj = OBJ(obj); u32 h = slot(obj, 4);
    if (!h) return 0;
    slot(obj, 4) = 0;
    std::lock_guard<std::recursive_mutex> g(g_lock);
    auto it = g_gdi.find(h);
    if (it != g_gdi.end()) { if (it->second.wrapper && it->second.wrapper != S(obj)) slot(P(it->second.wrapper), 4) = 0; g_gdi.erase(it); }
    return 1;
}

// windows
EXPORT int EnableWindow(void* h, int on) { Wnd* w = wnd_get(H(h)); if (!w) return 0; int was = !w->enabled; w->enabled = on != 0; return was; }
EXPORT int IsWindowEnabled(void* h) { Wnd* w = wnd_get(H(h)); return w && w->enabled; }
EXPORT int IsWindowVisible(void* h) { Wnd* w = wnd_get(H(h)); return w && w->visible; }
EXPORT int InvalidateRect(void* h, void* r, int erase) { return wnd_get(H(h)) ? 1 : 0; }
EXPORT int UpdateWindow(void* h) { return wnd_get(H(h)) ? 1 : 0; }
EXPORT void* GetDlgItem(void* h, int id) { Wnd* w = wnd_child(H(h), id, false); return w ? P(w->hwnd) : nullptr; }
EXPORT void* GetFocus() { std::lock_guard<std::recursive_mutex> g(g_lock); for (u32 h = 0x100;; h++) { Wnd* w = wnd_get(h); if (!w) return nullptr; if (w->focus) return P(h); } }
static int get_text(void* h, WCHAR* buf, int n) {
    Wnd* w = wnd_get(H(h)); if (!w || n <= 0) return 0;
    int len = (int)w->text.size(); if (len > n - 1) len = n - 1;
    memcpy(buf, w->text.data(), len * 2); buf[len] = 0; return len;
}

EXPORT u32 SetTimer(void* h, u32 id, u32 elapse, void* proc) { Wnd* w = wnd_get(H(h)); if (!w) return 0; w->timers[id] = elapse; return id; }
EXPORT int KillTimer(void* h, u32 id) { Wnd* w = wnd_get(H(h)); if (!w) return 0; return w->timers.erase(id) ? 1 : 0; }
EXPORT u32 Stub_TimerElapse(void* h, u32 id) { Wnd* w = wnd_get(H(h)); if (!w) return 0; auto it = w->timers.find(id); return it == w->timers.end() ? 0 : it->second; }

static int find_exact(Wnd* w, const wstr& s) { for (size_t i = 0; i < w->items.size(); i++) if (w->items[i].text == s) return (int)i; return -1; }
static int copy_item(Wnd* w, int i, WCHAR* out) {
    if (i < 0 || i >= (int)w->items.size()) return -1;
    const wstr& t = w->items[i].text; memcpy(out, t.data(), t.size() * 2); out[t.size()] = 0; return (int)t.size();
}
// A window whose object has a message map (Stub_SetMessageMap) gets its messages through MFC's dispatch,
// which lives on the managed side (Stub_SetWindowProc): a handler of the map, or else the window's
// default processing (def_proc, which CWnd::Default also reaches with the message being handled).
typedef int (*wndproc_t)(u32 cwnd, u32 msgmap, u32 msg, u32 wp, int lp);
static wndproc_t g_wndproc;
struct Msg { u32 msg, wp; int lp; };
static thread_local Msg g_cur;
EXPORT void Stub_SetWindowProc(wndproc_t proc) { g_wndproc = proc; }
EXPORT void Stub_SetMessageMap(void* h, void* map) { if (Wnd* w = wnd_get(H(h))) w->msgmap = S(map); }
int tree_message(u32 hwnd, u32 msg, u32 wp, int lp);   // part003_tree.cpp
static int def_proc(void* h, u32 msg, u32 wp, int lp) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    Wnd* w = wnd_get(H(h));
    if (!w) return 0;
    const WCHAR* s = (const WCHAR*)P((u32)lp);
    switch (msg) {
    case 0x000C: w->text = W(s); return 1;                                  // WM_SETTEXT
    case 0x000D: return get_text(h, (WCHAR*)P((u32)lp), (int)wp);           // WM_GETTEXT
    case 0x000E: return (int)w->text.size();                               // WM_GETTEXTLENGTH
    case 0x0030: w->font = wp; return 0;                                   // WM_SETFONT
    case 0x0031: return (int)w->font;                                      // WM_GETFONT
    case 0x0172: { u32 old = w->image; w->image = (u32)lp; return (int)old; } // STM_SETIMAGE
    case 0x0173: return (int)w->image;                                     // STM_GETIMAGE
    case 0x00F0: return w->check;                                          // BM_GETCHECK
    case 0x00F1: w->check = wp > 1 ? 1 : (int)wp; return 0;                // BM_SETCHECK (two states: any other is checked)
    case 0x00C5: w->limit = (int)wp; return 0;                             // EM_LIMITTEXT (0: none)
    case 0x00D5: return w->limit;                                          // EM_GETLIMITTEXT
    case 0x0102:                                                           // WM_CHAR, typed as an edit control takes it
        if (wp == 8) { if (!w->text.empty()) w->text.pop_back(); }
        else if (wp >= 32 && (w->limit == 0 || (int)w->text.size() < w->limit)) w->text += (WCHAR)wp;
        return 0;
    case 0x0470:                                                           // PSM_SETWIZBUTTONS: Back, Next, Finish
        wnd_child(w->hwnd, 0x3023, true)->enabled = (lp & 1) != 0;
        wnd_child(w->hwnd, 0x3024, true)->enabled = (lp & 2) != 0;
        wnd_child(w->hwnd, 0x3025, true)->enabled = (lp & 4) != 0;
        return 0;
    case 0x0180: case 0x0143: w->items.push_back({W(s), 0}); return (int)w->items.size() - 1; // LB_/CB_ADDSTRING
    case 0x0181: case 0x014A: {                                            // LB_/CB_INSERTSTRING
        int i = (int)wp; if (i < 0 || i > (int)w->items.size()) i = (int)w->items.size();
        w->items.insert(w->items.begin() + i, {W(s), 0}); return i; }
    case 0x0182: case 0x0144:                                              // LB_/CB_DELETESTRING
        if (wp >= w->items.size()) return -1;
        w->items.erase(w->items.begin() + wp); return (int)w->items.size();
    case 0x0184: case 0x014B: w->items.clear(); w->sel = -1; return 0;     // LB_/CB_RESETCONTENT
    case 0x0186: case 0x014E:                                              // LB_/CB_SETCURSEL
        if ((int)wp < 0 || wp >= w->items.size()) { w->sel = -1; return -1; } w->sel = (int)wp; return w->sel;
    case 0x0188: case 0x0147: return w->sel;                               // LB_/CB_GETCURSEL
    case 0x018B: case 0x0146: return (int)w->items.size();                 // LB_/CB_GETCOUNT
    case 0x0189: case 0x0148: return copy_item(w, (int)wp, (WCHAR*)P((u32)lp)); // LB_GETTEXT / CB_GETLBTEXT
    case 0x018A: case 0x0149: return (int)wp < (int)w->items.size() ? (int)w->items[wp].text.size() : -1; // ..TEXTLEN
    case 0x0199: case 0x0150: return (int)wp < (int)w->items.size() ? (int)w->items[wp].data : -1; // LB_/CB_GETITEMDATA
    case 0x019A: case 0x0151: if (wp >= w->items.size()) return -1; w->items[wp].data = (u32)lp; return 0; // ..SETITEMDATA
    case 0x01A2: case 0x0158: return find_exact(w, W(s));                  // LB_/CB_FINDSTRINGEXACT
    case 0x1100 ... 0x113F: return tree_message(w->hwnd, msg, wp, lp);    // TVM_* (part003_tree.cpp)
    // property sheet: the current page (PSM_SETCURSEL's lParam is the page's window here), and the
    // pages marked changed, which enable the Apply button (ID_APPLY_NOW 0x3021)
    case 0x0465: {                                                         // PSM_SETCURSEL
        Wnd* page = wnd_get((u32)lp); if (!page) return 0;
        if (Wnd* old = wnd_get(w->props[0x0465])) old->visible = false;
        page->visible = true; w->props[0x0465] = page->hwnd; return 1; }
    case 0x0476: return (int)w->props[0x0465];                             // PSM_GETCURRENTPAGEHWND
    case 0x0468: case 0x046D: {                                            // PSM_CHANGED / PSM_UNCHANGED
        if (Wnd* page = wnd_get(wp)) page->props[0x0468] = msg == 0x0468;
        bool any = false;
        for (u32 c : w->children) if (Wnd* child = wnd_get(c)) any = any || (child->props.count(0x0468) && child->props[0x0468]);
        wnd_child(w->hwnd, 0x3021, true)->enabled = any; return 0; }
    }
    return 0;
}
EXPORT int SendMessageW(void* h, u32 msg, u32 wp, int lp) {
    Wnd* w = wnd_get(H(h));
    if (!w) return 0;
    if (!w->msgmap || !g_wndproc) return def_proc(h, msg, wp, lp);
    Msg saved = g_cur;
    g_cur = {msg, wp, lp};
    int r = g_wndproc(w->cwnd, w->msgmap, msg, wp, lp);
    g_cur = saved;
    return r;
}
EXPORT int PostMessageW(void* h, u32 msg, u32 wp, int lp) { SendMessageW(h, msg, wp, lp); return 1; }

// CWnd members: m_hWnd at 32
static Wnd* W_of(void* cwnd) { cwnd = OBJ(cwnd); return cwnd ? wnd_get(slot(cwnd, 32)) : nullptr; }
EXPORT void* Wnd_Construct(void* p) { p = OBJ(p); slot(p, 32) = 0; return p; }
EXPORT void Wnd_Destruct(void* p) { }
EXPORT void* Wnd_GetDlgItem(void* p, int id) { Wnd* w = W_of(p); return w ? wnd_cwnd(wnd_child(w->hwnd, id, true)) : nullptr; }
EXPORT int Wnd_ShowWindow(void* p, int cmd) { Wnd* w = W_of(p); if (!w) return 0; int was = w->visible; w->visible = cmd != 0; return was; }
EXPORT int Wnd_EnableWindow(void* p, int on) { Wnd* w = W_of(p); return w ? EnableWindow(P(w->hwnd), on) : 0; }
EXPORT void* Wnd_SetFocus(void* p) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    void* old = GetFocus();
    if (Wnd* o = wnd_get(H(old))) o->focus = false;
    if (Wnd* w = W_of(p)) w->focus = true;
    return old ? wnd_cwnd(wnd_get(H(old))) : nullptr;
}
// Default: the window's default processing of the message being handled (none outside a handler)
EXPORT int Wnd_Default(void* p) { Wnd* w = W_of(p); return w && g_cur.msg ? def_proc(P(w->hwnd), g_cur.msg, g_cur.wp, g_cur.lp) : 0; }
EXPORT void Wnd_SetDlgItemText(void* p, int id, const WCHAR* s) { if (Wnd* w = W_of(p)) wnd_child(w->hwnd, id, true)->text = W(s); }
EXPORT void* GetParent(void* h) { Wnd* w = wnd_get(H(h)); return w ? P(w->parent) : nullptr; }
// no ON_UPDATE_COMMAND_UI handlers in the parts' message maps: the controls stay as they are
EXPORT void Wnd_UpdateDialogControls(void* p, void* target, int disableIfNoHandler) { }
// DestroyWindow: the window leaves its parent and is hidden; the object lets go of it (m_hWnd 0)
EXPORT int Wnd_DestroyWindow(void* p) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    p = OBJ(p); Wnd* w = W_of(p); if (!w) return 0;
    if (Wnd* pw = wnd_get(w->parent)) for (size_t i = 0; i < pw->children.size(); i++) if (pw->children[i] == w->hwnd) { pw->children.erase(pw->children.begin() + i); break; }
    w->visible = false; w->parent = 0; slot(p, 32) = 0;
    return 1;
}
// UpdateData: the stand-in has no virtual tables, so the exchange it runs is CWnd's own DoDataExchange,
// which exchanges nothing; a class's own DoDataExchange is run by the host, as the framework would.
EXPORT int Wnd_UpdateData(void* p, int save) { return W_of(p) ? 1 : 0; }

// wait cursor: a count the host can read
static int g_wait_cursor;
EXPORT void CmdTarget_BeginWaitCursor(void* p) { g_wait_cursor++; }
EXPORT void CmdTarget_EndWaitCursor(void* p) { if (g_wait_cursor) g_wait_cursor--; }
EXPORT void CmdTarget_RestoreWaitCursor(void* p) { }
EXPORT int Stub_WaitCursor() { return g_wait_cursor; }

// dialogs: Create makes the dialog's window; its controls appear as the dialog asks for them by id.
// EndDialog keeps the result for the host (m_nModalResult), read back with Stub_DialogResult.
EXPORT void* Dialog_Construct(void* p, u32 id, void* parent) { p = OBJ(p); slot(p, 32) = 0; slot(p, 64) = id; return p; }
EXPORT void Dialog_Destruct(void* p) { }
EXPORT void* PropertyPage_Construct(void* p, u32 id, u32 caption, u32 size) { return Dialog_Construct(p, id, nullptr); }
EXPORT int Dialog_Create(void* p, const WCHAR* tmpl, void* parent) {
    p = OBJ(p);
    Wnd* pw = W_of(parent);
    Wnd* w = wnd_new(pw ? pw->hwnd : 0, H(tmpl));
    w->cwnd = S(p);
    slot(p, 32) = w->hwnd;
    w->visible = true;
    return 1;
}
static std::map<u32, int> g_results;
EXPORT void Dialog_EndDialog(void* p, int r) { if (Wnd* w = W_of(p)) { std::lock_guard<std::recursive_mutex> g(g_lock); g_results[w->hwnd] = r; w->visible = false; } }
EXPORT void Dialog_OnOK(void* p) { Dialog_EndDialog(p, 1); }
EXPORT void Dialog_OnCancel(void* p) { Dialog_EndDialog(p, 2); }
EXPORT int Dialog_OnInitDialog(void* p) { return 1; }
// property sheets: the active page is the current page's window object; EndDialog ends like a dialog
EXPORT void* PropertySheet_GetActivePage(void* p) {
    Wnd* w = W_of(p); if (!w) return nullptr;
    return wnd_cwnd(wnd_get((u32)SendMessageW(P(w->hwnd), 0x0476, 0, 0)));
}
EXPORT void PropertySheet_EndDialog(void* p, int r) { Dialog_EndDialog(p, r); }
// whether a page has told its sheet it changed (PSM_CHANGED), for the host to read
EXPORT int Stub_PageChanged(void* h) { std::lock_guard<std::recursive_mutex> g(g_lock); Wnd* w = wnd_get(H(h)); return w && w->props.count(0x0468) && w->props[0x0468]; }
EXPORT int Stub_DialogResult(void* h) { std::lock_guard<std::recursive_mutex> g(g_lock); auto it = g_results.find(H(h)); return it == g_results.end() ? 0 : it->second; }
EXPORT void* Dialog_GetThisClass() { static void* rc = nullptr; if (!rc) rc = arena_alloc(24); return rc; }

// data exchange: m_bSaveAndValidate at 0, m_pDlgWnd at 4
EXPORT void DDX_Control(void* dx, int id, void* ctrl) {
    dx = OBJ(dx); ctrl = OBJ(ctrl);
    if (slot(ctrl, 32)) return;
    Wnd* dlg = W_of(P(slot(dx, 4)));
    if (!dlg) return;
    Wnd* c = wnd_child(dlg->hwnd, id, true);
    slot(ctrl, 32) = c->hwnd;
    c->cwnd = S(ctrl);
}
EXPORT void DDX_Text(void* dx, int id, void* str) {
    dx = OBJ(dx); str = OBJ(str);
    Wnd* dlg = W_of(P(slot(dx, 4)));
    if (!dlg) return;
    Wnd* c = wnd_child(dlg->hwnd, id, true);
    if (slot(dx, 0)) cs_set(str, c->text); else c->text = cs_get(str);
}

EXPORT void DDX_Check(void* dx, int id, int* value) {
    dx = OBJ(dx); value = (int*)OBJ(value);
    Wnd* dlg = W_of(P(slot(dx, 4)));
    if (!dlg) return;
    Wnd* c = wnd_child(dlg->hwnd, id, true);
    if (slot(dx, 0)) *value = c->check; else c->check = *value;
}

// list box
EXPORT void ListBox_GetText(void* p, int i, void* str) {
    Wnd* w = W_of(p); str = OBJ(str);
    cs_set(str, w && i >= 0 && i < (int)w->items.size() ? w->items[i].text : wstr());
}

// app object
EXPORT void* WinApp_Construct(void* p, const WCHAR* name) { return OBJ(p); }
EXPORT void WinApp_Destruct(void* p) { }

// C runtime (wide characters are 16-bit here)
CRT(int, wcscpy_s, (WCHAR* dst, u32 n, const WCHAR* src)) {
    size_t len = wlen(src);
    if (!dst || n == 0) return 22;
    if (len + 1 > n) { dst[0] = 0; return 34; }
    memcpy(dst, src, (len + 1) * 2); return 0;
}
CRT(int, memcpy_s, (void* dst, u32 n, const void* src, u32 count)) {
    if (count == 0) return 0;
    if (!dst) return 22;
    if (!src || n < count) { memset(dst, 0, n); return src ? 34 : 22; }
    memcpy(dst, src, count); return 0;
}
