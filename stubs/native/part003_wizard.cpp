// Stand-in for the Windows, MFC and C runtime members the setup component's (003_part) wizard pages,
// pin settings, power and endian dialogs and hex edit call beyond the shared ones: CWnd::FromHandle,
// the dialog buttons' check state (CheckDlgButton / IsDlgButtonChecked, through BM_SETCHECK /
// BM_GETCHECK), CWnd::ModifyStyle, the property page's and sheet's base handlers, and the C runtime's
// isxdigit, isprint (the "C" locale) and ceil.
#include "win.h"

#define OBJ(p) ((void*)P(S(p)))
EXPORT int SendMessageW(void* h, u32 msg, u32 wp, int lp);
static Wnd* W_of(void* cwnd) { cwnd = OBJ(cwnd); return cwnd ? wnd_get(slot(cwnd, 32)) : nullptr; }

EXPORT void* Wnd_FromHandle(void* h) { return wnd_cwnd(wnd_get(H(h))); }
EXPORT void Wnd_CheckDlgButton(void* p, int id, u32 check) {
    if (Wnd* w = W_of(p)) SendMessageW(P(wnd_child(w->hwnd, id, true)->hwnd), 0x00F1, check, 0);
}
EXPORT u32 Wnd_IsDlgButtonChecked(void* p, int id) {
    Wnd* w = W_of(p);
    return w ? (u32)SendMessageW(P(wnd_child(w->hwnd, id, true)->hwnd), 0x00F0, 0, 0) : 0;
}
// ModifyStyle: TRUE when the style changed (no frame to redraw here)
EXPORT int Wnd_ModifyStyle(void* p, u32 remove, u32 add, u32 flags) {
    Wnd* w = W_of(p);
    if (!w) return 0;
    u32 style = (w->style & ~remove) | add;
    if (style == w->style) return 0;
    w->style = style;
    return 1;
}

// CPropertyPage::OnSetActive: TRUE, the page may be shown. From the second activation on MFC runs
// UpdateData(FALSE), whose exchange the stand-in cannot reach without virtual tables (see Wnd_UpdateData).
EXPORT int PropertyPage_OnSetActive(void* p) { return 1; }
// CPropertySheet::OnInitDialog: the sheet's default processing; TRUE, the focus goes to the first control
EXPORT int PropertySheet_OnInitDialog(void* p) { return 1; }

// C runtime, "C" locale
CRT(int, isxdigit, (int c)) { return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F'); }
CRT(int, isprint, (int c)) { return c >= 0x20 && c <= 0x7E; }
CRT(double, ceil, (double x)) {
    if (!(x == x) || x >= 4503599627370496.0 || x <= -4503599627370496.0) return x;   // NaN, or no fraction
    double t = (double)(long long)x;
    if (t < x) t += 1.0;
    return t == 0.0 && x < 0.0 ? -0.0 : t;
}
