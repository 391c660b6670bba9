// Stand-in for the Windows tree view control and MFC's CTreeCtrl as the setup component (003_part)
// uses them: items with parent, first child, next sibling, text, state (the state image in bits 12-15,
// TVIS_EXPANDED 0x20) and data (lParam); the TVM_* messages (insert at the end, delete, expand, get next
// item by relation, including the visible order, get and set an item) on the tree's window, and the
// CTreeCtrl members the part imports (GetItemData, GetItemState, SetItem). Item handles are small
// numbers; TVITEMW and TVINSERTSTRUCTW are read as 32-bit code lays them out.
#include "win.h"
#include <cstring>

#define OBJ(p) ((void*)P(S(p)))
static const u32 TVI_ROOT = 0xFFFF0000;
enum { TVIF_TEXT = 1, TVIF_PARAM = 4, TVIF_STATE = 8, TVIS_EXPANDED = 0x20 };

struct TItem { u32 parent = 0, child = 0, next = 0; wstr text; u32 state = 0, param = 0; };
struct Tree { u32 first = 0; std::map<u32, TItem> items; };
static std::map<u32, Tree> g_trees;
static u32 g_next_item = 0x10000;

static TItem* item(Tree& t, u32 h) { auto it = t.items.find(h); return it == t.items.end() ? nullptr : &it->second; }
static u32& first_of(Tree& t, u32 parent) { return parent ? t.items[parent].child : t.first; }

// TVITEMW: mask 0, hItem 4, state 8, stateMask 12, pszText 16, cchTextMax 20, lParam 36
static void set_fields(TItem* i, void* tv) {
    u32 mask = slot(tv, 0);
    if (mask & TVIF_TEXT) i->text = W((const WCHAR*)P(slot(tv, 16)));
    if (mask & TVIF_STATE) i->state = (i->state & ~slot(tv, 12)) | (slot(tv, 8) & slot(tv, 12));
    if (mask & TVIF_PARAM) i->param = slot(tv, 36);
}
static void get_fields(TItem* i, void* tv) {
    u32 mask = slot(tv, 0);
    if (mask & TVIF_TEXT) {
        WCHAR* out = (WCHAR*)P(slot(tv, 16)); int n = (int)slot(tv, 20);
        if (out && n > 0) { int len = (int)i->text.size() < n - 1 ? (int)i->text.size() : n - 1; memcpy(out, i->text.data(), len * 2); out[len] = 0; }
    }
    if (mask & TVIF_STATE) slot(tv, 8) = i->state & slot(tv, 12);
    if (mask & TVIF_PARAM) slot(tv, 36) = i->param;
}

// TVINSERTSTRUCTW: hParent 0, hInsertAfter 4 (TVI_LAST), the item at 8
static u32 insert(Tree& t, void* ins) {
    u32 parent = slot(ins, 0);
    if (parent == TVI_ROOT) parent = 0;
    if (parent && !item(t, parent)) return 0;
    u32 h = ++g_next_item;
    TItem n; n.parent = parent;
    set_fields(&n, (char*)ins + 8);
    u32* link = &first_of(t, parent);
    while (*link) link = &t.items[*link].next;
    t.items[h] = n;
    *link = h;
    return h;
}

static void remove(Tree& t, u32 h) {
    TItem* i = item(t, h); if (!i) return;
    while (i->child) { remove(t, i->child); i = item(t, h); }
    u32* link = &first_of(t, i->parent);
    while (*link != h) link = &t.items[*link].next;
    *link = i->next;
    t.items.erase(h);
}

static bool expanded(Tree& t, u32 h) { TItem* i = item(t, h); return i && (i->state & TVIS_EXPANDED); }
static u32 next_visible(Tree& t, u32 h) {
    TItem* i = item(t, h); if (!i) return 0;
    if (i->child && expanded(t, h)) return i->child;
    while (i) { if (i->next) return i->next; i = item(t, i->parent); }
    return 0;
}

// TVGN_NEXT 1, PARENT 3, CHILD 4, FIRSTVISIBLE 5, NEXTVISIBLE 6
static u32 next_item(Tree& t, u32 code, u32 h) {
    if (code == 5) return t.first;
    if (code == 4 && (h == TVI_ROOT || h == 0)) return t.first;
    TItem* i = item(t, h); if (!i) return 0;
    switch (code) {
    case 1: return i->next;
    case 3: return i->parent;
    case 4: return i->child;
    case 6: return next_visible(t, h);
    }
    return 0;
}

static int get_set(Tree& t, u32 msg, void* tv) {
    TItem* i = item(t, slot(tv, 4)); if (!i) return 0;
    if (msg == 0x113E) get_fields(i, tv); else set_fields(i, tv);
    return 1;
}

// the TVM_* messages SendMessageW hands on
int tree_message(u32 hwnd, u32 msg, u32 wp, int lp) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    Tree& t = g_trees[hwnd];
    switch (msg) {
    case 0x1132: return (int)insert(t, P((u32)lp));                          // TVM_INSERTITEMW
    case 0x1101:                                                               // TVM_DELETEITEM
        if ((u32)lp == TVI_ROOT || lp == 0) { t.items.clear(); t.first = 0; return 1; }
        if (!item(t, (u32)lp)) return 0;
        remove(t, (u32)lp); return 1;
    case 0x1102: {                                                             // TVM_EXPAND: collapse 1, expand 2, toggle 3
        TItem* i = item(t, (u32)lp); if (!i || !(wp & 3)) return 0;
        bool on = (wp & 3) == 2 || ((wp & 3) == 3 && !(i->state & TVIS_EXPANDED));
        i->state = on ? i->state | TVIS_EXPANDED : i->state & ~TVIS_EXPANDED; return 1; }
    case 0x110A: return (int)next_item(t, wp, (u32)lp);                        // TVM_GETNEXTITEM
    case 0x113E: case 0x113F: return get_set(t, msg, P((u32)lp));              // TVM_GETITEMW / TVM_SETITEMW
    }
    return 0;
}

// CTreeCtrl members, through the item messages as MFC does (the tree's window at 32)
static int item_call(void* ctrl, u32 msg, u32* tv) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    ctrl = OBJ(ctrl);
    return ctrl && wnd_get(slot(ctrl, 32)) ? get_set(g_trees[slot(ctrl, 32)], msg, tv) : 0;
}
EXPORT u32 TreeCtrl_GetItemData(void* ctrl, void* h) {
    u32 tv[10] = {TVIF_PARAM, H(h)};
    item_call(ctrl, 0x113E, tv);
    return tv[9];
}
EXPORT u32 TreeCtrl_GetItemState(void* ctrl, void* h, u32 mask) {
    u32 tv[10] = {TVIF_STATE, H(h), 0, mask};
    item_call(ctrl, 0x113E, tv);
    return tv[2];
}
EXPORT int TreeCtrl_SetItem(void* ctrl, void* h, u32 mask, void* text, int image, int selImage, u32 state, u32 stateMask, u32 param) {
    u32 tv[10] = {mask, H(h), state, stateMask, S(text), 0, (u32)image, (u32)selImage, 0, param};
    return item_call(ctrl, 0x113F, tv);
}
