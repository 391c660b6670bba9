// Stand-in for the Windows API, MFC/ATL, the C runtime and OLE automation: shared internals.
// 32-bit model: objects the parts read through 4-byte slots live in a low arena below 2 GiB, handles
// are small numbers, and every pointer or handle crossing from C# is cut to its low 32 bits.
#pragma once
#include <cstdint>
#include <cstddef>
#include <string>
#include <vector>
#include <map>
#include <mutex>

typedef uint32_t u32;
typedef char16_t WCHAR;
typedef std::u16string wstr;
#define EXPORT extern "C" __attribute__((visibility("default")))

void* arena_alloc(size_t n);
void arena_free(void* p);
inline void* P(u32 slot) { return (void*)(uintptr_t)slot; }
inline u32 S(const void* p) { return (u32)(uintptr_t)p; }
inline u32 H(const void* h) { return (u32)(uintptr_t)h; }
inline u32& slot(void* obj, int off) { return *(u32*)((char*)obj + off); }

// wide strings (C# char is 2 bytes)
size_t wlen(const WCHAR* s);
wstr W(const WCHAR* s);
wstr W(const char* s);
std::string narrow(const wstr& s);
WCHAR* arena_wcsdup(const wstr& s);

// CString: one slot holding a pointer to its characters; length and capacity sit before them.
wstr cs_get(const void* str);
void cs_set(void* str, const wstr& s);
void cs_init(void* str);

// windows: records keyed by small handle numbers
struct Item { wstr text; u32 data = 0; };
struct Wnd {
    u32 hwnd = 0, parent = 0, id = 0, cwnd = 0;
    wstr text;
    bool enabled = true, visible = false, focus = false;
    int check = 0, limit = 0;
    u32 font = 0, image = 0, style = 0;
    u32 msgmap = 0;   // the message map of the window's object, when its messages go through it (MFC's dispatch)
    std::vector<Item> items;
    int sel = -1;
    std::map<u32, u32> timers;
    std::map<u32, u32> props;
    std::vector<u32> children;
};
extern std::recursive_mutex g_lock;
Wnd* wnd_get(u32 hwnd);
Wnd* wnd_new(u32 parent, u32 id);
Wnd* wnd_child(u32 parent, int id, bool create);
void* wnd_cwnd(Wnd* w);   // the CWnd wrapper object of a window, m_hWnd at 32

// A C runtime export under its own name (16-bit wide characters), kept apart from the host's C library.
#define CRT(ret, name, args) EXPORT ret crt_##name args __asm__(#name); EXPORT ret crt_##name args
