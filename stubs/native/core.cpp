// Stand-in core: the low arena, C runtime allocation, wide strings, CString, and window records.
#include "win.h"
#include <sys/mman.h>
#include <cstring>
#include <cstdlib>
#include <cstdio>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

static std::mutex arena_lock;
static char* arena_base = nullptr;
static size_t arena_used = 0;
static const size_t ARENA_SIZE = (size_t)512 << 20;
static void* free_lists[32];
static int live_blocks;

static int size_class(size_t n) { int c = 4; while (((size_t)1 << c) < n) c++; return c; }

void* arena_alloc(size_t n) {
    std::lock_guard<std::mutex> g(arena_lock);
    if (!arena_base) {
        void* want = (void*)(uintptr_t)0x10000000;
        void* p = mmap(want, ARENA_SIZE, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p != want) { fprintf(stderr, "stub: low arena unavailable\n"); abort(); }
        arena_base = (char*)p;
    }
    int c = size_class(n + 8);
    char* block;
    if (free_lists[c]) { block = (char*)free_lists[c]; free_lists[c] = *(void**)block; }
    else {
        size_t sz = (size_t)1 << c;
        if (arena_used + sz > ARENA_SIZE) { fprintf(stderr, "stub: low arena full\n"); abort(); }
        block = arena_base + arena_used;
        arena_used += sz;
    }
    *(int*)block = c;
    memset(block + 8, 0, ((size_t)1 << c) - 8);
    live_blocks++;
    return block + 8;
}

void arena_free(void* p) {
    if (!p) return;
    std::lock_guard<std::mutex> g(arena_lock);
    char* block = (char*)p - 8;
    int c = *(int*)block;
    *(void**)block = free_lists[c];
    free_lists[c] = block;
    live_blocks--;
}
// the number of arena blocks in use, for the host to see what a release frees
EXPORT int Stub_ArenaBlocks() { std::lock_guard<std::mutex> g(arena_lock); return live_blocks; }

EXPORT void* operator_new(u32 n) { return arena_alloc(n); }
EXPORT void operator_delete(void* p) { arena_free(P(S(p))); }
EXPORT void* operator_new_array(u32 n) { return arena_alloc(n); }
EXPORT void operator_delete_array(void* p) { arena_free(P(S(p))); }

size_t wlen(const WCHAR* s) { size_t n = 0; if (s) while (s[n]) n++; return n; }
wstr W(const WCHAR* s) { return s ? wstr(s, wlen(s)) : wstr(); }
wstr W(const char* s) { wstr r; if (s) while (*s) r += (WCHAR)(unsigned char)*s++; return r; }
std::string narrow(const wstr& s) {
    std::string r;
    for (WCHAR c : s) {
        if (c < 0x80) r += (char)c;
        else if (c < 0x800) { r += (char)(0xC0 | (c >> 6)); r += (char)(0x80 | (c & 63)); }
        else { r += (char)(0xE0 | (c >> 12)); r += (char)(0x80 | ((c >> 6) & 63)); r += (char)(0x80 | (c & 63)); }
    }
    return r;
}
WCHAR* arena_wcsdup(const wstr& s) {
    WCHAR* p = (WCHAR*)arena_alloc((s.size() + 1) * 2);
    memcpy(p, s.data(), s.size() * 2);
    return p;
}

// CString: slot -> characters; [len][cap] precede the characters.
static WCHAR* cs_alloc(size_t cap) {
    int* h = (int*)arena_alloc(8 + (cap + 1) * 2);
    h[0] = 0; h[1] = (int)cap;
    return (WCHAR*)(h + 2);
}
static int& cs_len(WCHAR* d) { return ((int*)d)[-2]; }
static int cs_cap(WCHAR* d) { return ((int*)d)[-1]; }
wstr cs_get(const void* str) {
    WCHAR* d = (WCHAR*)P(*(const u32*)str);
    return d ? wstr(d, cs_len(d)) : wstr();
}
void cs_set(void* str, const wstr& s) {
    WCHAR* d = (WCHAR*)P(slot(str, 0));
    if (!d || cs_cap(d) < (int)s.size()) {
        WCHAR* nd = cs_alloc(s.size() < 16 ? 16 : s.size());
        if (d) arena_free((int*)d - 2);
        d = nd;
        slot(str, 0) = S(d);
    }
    memcpy(d, s.data(), s.size() * 2);
    d[s.size()] = 0;
    cs_len(d) = (int)s.size();
}
void cs_init(void* str) { slot(str, 0) = 0; cs_set(str, wstr()); }

#define STR(p) ((void*)P(S(p)))
EXPORT void* CString_Construct(void* p) { p = STR(p); cs_init(p); return p; }
EXPORT void* CString_Construct_Copy(void* p, void* src) { p = STR(p); cs_init(p); cs_set(p, cs_get(STR(src))); return p; }
EXPORT void* CString_Construct_Psz(void* p, const WCHAR* s) { p = STR(p); cs_init(p); cs_set(p, W(s)); return p; }
EXPORT void* CString_GetManager(void* p) { static u32* mgr = (u32*)arena_alloc(4); return mgr; }
EXPORT void CString_Destruct(void* p) { p = STR(p); WCHAR* d = (WCHAR*)P(slot(p, 0)); if (d) arena_free((int*)d - 2); slot(p, 0) = 0; }
EXPORT const WCHAR* CString_GetString(void* p) { p = STR(p); if (!slot(p, 0)) cs_init(p); return (const WCHAR*)P(slot(p, 0)); }
EXPORT int CString_GetLength(void* p) { return (int)cs_get(STR(p)).size(); }
EXPORT bool CString_IsEmpty(void* p) { return cs_get(STR(p)).empty(); }
EXPORT void CString_Empty(void* p) { cs_set(STR(p), wstr()); }
EXPORT WCHAR CString_GetAt(void* p, int i) { wstr s = cs_get(STR(p)); return i >= 0 && i < (int)s.size() ? s[i] : 0; }
EXPORT void* CString_Assign_Psz(void* p, const WCHAR* s) { p = STR(p); cs_set(p, W(s)); return p; }
EXPORT void* CString_Assign_Str(void* p, void* src) { p = STR(p); cs_set(p, cs_get(STR(src))); return p; }
EXPORT int CString_Compare(void* p, const WCHAR* s) { int c = cs_get(STR(p)).compare(W(s)); return c < 0 ? -1 : c > 0; }
EXPORT int CString_Find_Psz(void* p, const WCHAR* sub, int start) {
    wstr s = cs_get(STR(p)); if (start < 0) start = 0;
    size_t i = start > (int)s.size() ? wstr::npos : s.find(W(sub), start); return i == wstr::npos ? -1 : (int)i;
}
EXPORT int CString_Replace(void* p, WCHAR a, WCHAR b) {
    p = STR(p); wstr s = cs_get(p); int n = 0;
    for (auto& c : s) if (c == a) { c = b; n++; }
    cs_set(p, s); return n;
}
EXPORT void* CString_MakeUpper(void* p) { p = STR(p); wstr s = cs_get(p); for (auto& c : s) if (c >= 'a' && c <= 'z') c -= 32; cs_set(p, s); return p; }
EXPORT void* CString_MakeLower(void* p) { p = STR(p); wstr s = cs_get(p); for (auto& c : s) if (c >= 'A' && c <= 'Z') c += 32; cs_set(p, s); return p; }
static bool in_set(WCHAR c, const wstr& set) { return set.find(c) != wstr::npos; }
static const wstr WS = u" \t\r\n\v\f";
EXPORT void* CString_TrimLeft(void* p) { p = STR(p); wstr s = cs_get(p); size_t i = 0; while (i < s.size() && in_set(s[i], WS)) i++; cs_set(p, s.substr(i)); return p; }
EXPORT void* CString_TrimRight(void* p) { p = STR(p); wstr s = cs_get(p); size_t n = s.size(); while (n && in_set(s[n - 1], WS)) n--; cs_set(p, s.substr(0, n)); return p; }
EXPORT void* CString_Left(void* p, void* out, int n) { wstr s = cs_get(STR(p)); if (n < 0) n = 0; out = STR(out); cs_init(out); cs_set(out, s.substr(0, n)); return out; }
EXPORT void* CString_Right(void* p, void* out, int n) { wstr s = cs_get(STR(p)); if (n < 0) n = 0; if (n > (int)s.size()) n = (int)s.size(); out = STR(out); cs_init(out); cs_set(out, s.substr(s.size() - n)); return out; }
EXPORT void* CString_Mid(void* p, void* out, int i, int n) {
    wstr s = cs_get(STR(p)); if (i < 0) i = 0; if (n < 0) n = 0;
    out = STR(out); cs_init(out); cs_set(out, i < (int)s.size() ? s.substr(i, n) : wstr()); return out;
}
EXPORT void* CString_SpanExcluding(void* p, void* out, const WCHAR* set) {
    wstr s = cs_get(STR(p)), t = W(set); size_t i = 0; while (i < s.size() && !in_set(s[i], t)) i++;
    out = STR(out); cs_init(out); cs_set(out, s.substr(0, i)); return out;
}
EXPORT void CString_Concatenate(void* out, const WCHAR* a, int na, const WCHAR* b, int nb) {
    out = STR(out); cs_set(out, wstr(a, na) + wstr(b, nb));
}
EXPORT int CString_LoadString(void* p, u32 id) { cs_set(STR(p), wstr()); return 0; }

// windows
std::recursive_mutex g_lock;
static std::vector<Wnd*> g_wnds;
static const u32 HWND_BASE = 0x100;

Wnd* wnd_get(u32 hwnd) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    if (hwnd < HWND_BASE || hwnd - HWND_BASE >= g_wnds.size()) return nullptr;
    return g_wnds[hwnd - HWND_BASE];
}
Wnd* wnd_new(u32 parent, u32 id) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    Wnd* w = new Wnd();
    w->hwnd = HWND_BASE + (u32)g_wnds.size();
    w->parent = parent; w->id = id;
    g_wnds.push_back(w);
    if (Wnd* p = wnd_get(parent)) p->children.push_back(w->hwnd);
    return w;
}
Wnd* wnd_child(u32 parent, int id, bool create) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    Wnd* p = wnd_get(parent);
    if (!p) return nullptr;
    for (u32 c : p->children) { Wnd* w = wnd_get(c); if (w && w->id == (u32)id) return w; }
    return create ? wnd_new(parent, id) : nullptr;
}
void* wnd_cwnd(Wnd* w) {
    if (!w) return nullptr;
    if (!w->cwnd) { void* o = arena_alloc(124); slot(o, 32) = w->hwnd; w->cwnd = S(o); }
    return P(w->cwnd);
}
