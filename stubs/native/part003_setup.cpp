// Stand-in for the Windows and MFC members the setup component (003_part) calls beyond the shared ones:
// EncodePointer/DecodePointer (a per-process secret; full-width, since they carry code pointers),
// CObList and CStringList in 32-bit MFC layout (head, tail, count at 4, 8, 12; a node holds next, prev,
// data at 0, 4, 8; nodes come one by one from the arena, so the plex chain at 20 stays empty),
// CPlex::FreeDataChain, the runtime classes of the MFC bases (name at 0, object size at 4, schema at 8),
// and the property grid's focus handler and property constructor (edit flag at 100, name at 132,
// description at 136, value at 144).
#include "win.h"
#include <cstring>
#include <ctime>
#include <unistd.h>

#define OBJ(p) ((void*)P(S(p)))
EXPORT void* CString_Construct_Copy(void* p, void* src);
EXPORT void CString_Destruct(void* p);
EXPORT void* CString_Construct_Psz(void* p, const WCHAR* s);
EXPORT int VariantCopy(void* dst, void* src);

static uintptr_t secret() { static uintptr_t s = (((uintptr_t)getpid() * 0x9E3779B97F4A7C15ull) ^ (uintptr_t)time(nullptr)) | 1; return s; }
EXPORT void* EncodePointer(void* p) { return (void*)((uintptr_t)p ^ secret()); }
EXPORT void* DecodePointer(void* p) { return (void*)((uintptr_t)p ^ secret()); }

// lists
static void* node_new(void* list, u32 data) {
    void* n = arena_alloc(12);
    slot(n, 4) = slot(list, 8);
    slot(n, 8) = data;
    if (slot(list, 8)) slot(P(slot(list, 8)), 0) = S(n); else slot(list, 4) = S(n);
    slot(list, 8) = S(n);
    slot(list, 12)++;
    return n;
}
EXPORT void* ObList_AddTail(void* list, void* obj) { return node_new(OBJ(list), S(obj)); }
EXPORT void* ObList_FindIndex(void* list, int index) {
    list = OBJ(list);
    if (index < 0 || index >= (int)slot(list, 12)) return nullptr;
    void* n = P(slot(list, 4));
    while (index--) n = P(slot(n, 0));
    return n;
}
EXPORT void ObList_RemoveAll(void* list) {
    list = OBJ(list);
    for (void* n = P(slot(list, 4)); n;) { void* next = P(slot(n, 0)); arena_free(n); n = next; }
    slot(list, 4) = slot(list, 8) = slot(list, 12) = 0;
}
// a CStringList node holds the CString itself at 8
EXPORT void* StringList_AddTail(void* list, void* str) {
    void* n = node_new(OBJ(list), 0);
    CString_Construct_Copy((char*)n + 8, str);
    return n;
}
EXPORT void StringList_Destruct(void* list) {
    list = OBJ(list);
    for (void* n = P(slot(list, 4)); n; n = P(slot(n, 0))) CString_Destruct((char*)n + 8);
    ObList_RemoveAll(list);
}
EXPORT void Plex_FreeDataChain(void* p) {
    p = OBJ(p);
    while (p) { void* next = P(slot(p, 0)); arena_free(p); p = next; }
}

// runtime classes of the MFC bases
static void* runtime_class(const char* name, int size) {
    void* rc = arena_alloc(24);
    char* text = (char*)arena_alloc(strlen(name) + 1);
    strcpy(text, name);
    slot(rc, 0) = S(text); slot(rc, 4) = size; slot(rc, 8) = 0xFFFF;
    return rc;
}
EXPORT void* MFCPropertyGridCtrl_GetThisClass() { static void* rc = runtime_class("CMFCPropertyGridCtrl", 260); return rc; }
EXPORT void* PropertyPage_GetThisClass() { static void* rc = runtime_class("CPropertyPage", 168); return rc; }
EXPORT void* PropertySheet_GetThisClass() { static void* rc = runtime_class("CPropertySheet", 204); return rc; }
EXPORT void* Wnd_GetThisClass() { static void* rc = runtime_class("CWnd", 124); return rc; }

// the property grid: the base focus handler redraws the selection, which needs nothing here
EXPORT void MFCPropertyGridCtrl_OnSetFocus(void* ctrl, void* oldWnd) { }
// CMFCPropertyGridProperty(name, value, description): editable, with copies of the three
EXPORT void* MFCPropertyGridProperty_Construct(void* prop, void* name, void* value, const WCHAR* descr) {
    prop = OBJ(prop);
    slot(prop, 100) = 1;
    CString_Construct_Copy((char*)prop + 132, name);
    CString_Construct_Psz((char*)prop + 136, descr);
    VariantCopy((char*)prop + 144, value);
    return prop;
}
