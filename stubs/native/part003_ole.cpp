// Stand-in for OLE automation as the setup component (003_part) calls it: BSTRs (SysAllocString) in the
// low arena, a 4-byte byte length before the characters; VARIANTs laid out as 32-bit code reads them
// (type at 0, value at 8): VariantInit, VariantClear, VariantCopy, VariantChangeType between the types
// the component uses (empty, I4, INT, ERROR, BOOL, BSTR); COleVariant's assignment from a string; and the
// comsupp helper _com_issue_error, which raises a _com_error in managed code.
#include "win.h"
#include <cstring>
#include <cstdio>
#include <cstdlib>
#include <cmath>
#include <cerrno>

#define OBJ(p) ((void*)P(S(p)))
typedef int32_t HRESULT;
static const HRESULT S_OK_ = 0, DISP_E_BADVARTYPE = (HRESULT)0x80020008, DISP_E_TYPEMISMATCH = (HRESULT)0x80020005,
    DISP_E_OVERFLOW = (HRESULT)0x8002000A;
enum { VT_EMPTY = 0, VT_I4 = 3, VT_BSTR = 8, VT_ERROR = 10, VT_BOOL = 11, VT_INT = 22 };

static uint16_t& vt(void* v) { return *(uint16_t*)v; }
static void* val(void* v) { return (char*)v + 8; }

static WCHAR* bstr_alloc(const WCHAR* s, size_t n) {
    char* block = (char*)arena_alloc(4 + (n + 1) * 2);
    *(u32*)block = (u32)(n * 2);
    WCHAR* b = (WCHAR*)(block + 4);
    memcpy(b, s, n * 2);
    return b;
}
EXPORT WCHAR* SysAllocString(const WCHAR* s) { return s ? bstr_alloc(s, wlen(s)) : nullptr; }
static void bstr_free(u32 b) { if (b) arena_free((char*)P(b) - 4); }

static bool known(uint16_t t) {
    return t == VT_EMPTY || t == VT_I4 || t == VT_BSTR || t == VT_ERROR || t == VT_BOOL || t == VT_INT;
}

EXPORT void VariantInit(void* v) { v = OBJ(v); vt(v) = VT_EMPTY; }
EXPORT HRESULT VariantClear(void* v) {
    v = OBJ(v);
    if (!known(vt(v))) return DISP_E_BADVARTYPE;
    if (vt(v) == VT_BSTR) bstr_free(slot(v, 8));
    vt(v) = VT_EMPTY;
    memset(val(v), 0, 8);
    return S_OK_;
}
EXPORT HRESULT VariantCopy(void* dst, void* src) {
    dst = OBJ(dst); src = OBJ(src);
    if (!known(vt(src))) return DISP_E_BADVARTYPE;
    if (dst == src) return S_OK_;
    HRESULT hr = VariantClear(dst);
    if (hr < 0) return hr;
    memcpy(dst, src, 16);
    if (vt(src) == VT_BSTR && slot(src, 8)) slot(dst, 8) = S(SysAllocString((WCHAR*)P(slot(src, 8))));
    return S_OK_;
}

// a value on its way between types: a number, or text
struct Value { bool text; double num; wstr str; };
static bool read_value(void* v, Value& out) {
    out.text = false; out.num = 0;
    switch (vt(v)) {
    case VT_EMPTY: return true;
    case VT_I4: case VT_INT: case VT_ERROR: out.num = *(int32_t*)val(v); return true;
    case VT_BOOL: out.num = *(int16_t*)val(v) ? -1 : 0; return true;
    case VT_BSTR: out.text = true; out.str = W((const WCHAR*)P(slot(v, 8))); return true;
    }
    return false;
}
static wstr trim(const wstr& s) {
    size_t i = 0, n = s.size();
    while (i < n && (s[i] == ' ' || s[i] == '\t')) i++;
    while (n > i && (s[n - 1] == ' ' || s[n - 1] == '\t')) n--;
    return s.substr(i, n - i);
}
// text to a number: a decimal number, or True/False as -1/0
static bool parse(const wstr& s, double& out) {
    wstr t = trim(s);
    std::string a = narrow(t);
    if (a == "True" || a == "true") { out = -1; return true; }
    if (a == "False" || a == "false") { out = 0; return true; }
    if (a.empty()) return false;
    char* end; errno = 0;
    out = strtod(a.c_str(), &end);
    return *end == 0 && errno == 0;
}
static wstr format(double d) {
    char buf[16];
    snprintf(buf, sizeof buf, "%.0f", d);
    return W(buf);
}
// a number as a 32-bit integer, rounded half to even
static HRESULT store_int(void* v, double d) {
    d = nearbyint(d);
    if (d < -2147483648.0 || d > 2147483647.0) return DISP_E_OVERFLOW;
    *(int32_t*)val(v) = (int32_t)d;
    return S_OK_;
}
// converts src into dst as type t; dst is left as it was when the value does not convert
EXPORT HRESULT VariantChangeType(void* dst, void* src, uint16_t flags, uint16_t t) {
    dst = OBJ(dst); src = OBJ(src);
    Value in;
    if (!read_value(src, in) || !known(t)) return DISP_E_BADVARTYPE;
    unsigned char out[16] = {0};
    *(uint16_t*)out = t;
    void* o = out;
    double d = in.num;
    if (t != VT_BSTR && t != VT_EMPTY && in.text && !parse(in.str, d)) return DISP_E_TYPEMISMATCH;
    HRESULT hr = S_OK_;
    switch (t) {
    case VT_EMPTY: break;
    case VT_I4: case VT_INT: case VT_ERROR: hr = store_int(o, d); break;
    case VT_BOOL: *(int16_t*)val(o) = d != 0 ? -1 : 0; break;
    case VT_BSTR: {
        wstr s = in.text ? in.str : vt(src) == VT_BOOL ? W(d ? "True" : "False") : format(d);
        *(u32*)val(o) = S(bstr_alloc(s.data(), s.size()));
        break; }
    }
    if (hr < 0) return hr;
    hr = VariantClear(dst);
    if (hr < 0) { if (t == VT_BSTR) bstr_free(*(u32*)val(o)); return hr; }
    memcpy(dst, out, 16);
    return S_OK_;
}

// COleVariant::operator=(LPCTSTR / const CString&): the variant becomes a BSTR copy of the text
static void* ole_assign(void* v, const wstr& s, bool null) {
    VariantClear(v);
    vt(v) = VT_BSTR;
    slot(v, 8) = null ? 0 : S(bstr_alloc(s.data(), s.size()));
    return v;
}
EXPORT void* OleVariant_Assign_Psz(void* v, const WCHAR* s) { return ole_assign(OBJ(v), W(s), !s); }
EXPORT void* OleVariant_Assign_Str(void* v, void* str) { return ole_assign(OBJ(v), cs_get(OBJ(str)), false); }

// comsupp: raise the _com_error for the HRESULT
EXPORT void Stub_Raise(int kind, int cause);
EXPORT void _com_issue_error(HRESULT hr) { Stub_Raise(4, hr); }
