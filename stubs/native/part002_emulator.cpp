// Stand-in for the emulator of the emulator link component (002_part) and what reaches it: its USB
// presence (UuidFromStringW and the SetupDi enumeration of device interfaces), the module loader
// (LoadLibraryW, GetProcAddress, FreeLibrary) and the two libraries it loads, the link library
// CommuniLink.dll (OpenLink, CloseLink) and the firmware library EmulatorFw.dll (FFWE20Cmd_INIT,
// FFWE20Cmd_GetEINF).
// The host says which emulators are connected with Emulators_Connect(file), one a line (a line that
// does not start with a GUID is a comment): interface-class-GUID device-path kind firmware-version
// status. The kind and version are what the emulator reports as its information, the status its
// answer (0 when it has no fault).
#include "win.h"
#include <fstream>
#include <sstream>
#include <cstring>
#include <cstdlib>

struct Guid { u32 d1; uint16_t d2, d3; uint8_t d4[8]; };
struct Emulator { Guid cls; wstr path; u32 kind, version; int status; };

static std::mutex emu_lock;
static std::vector<Emulator> g_emulators;

static bool parse_guid(const std::string& s, Guid* g) {
    if (s.size() != 36 || s[8] != '-' || s[13] != '-' || s[18] != '-' || s[23] != '-') return false;
    std::string hex;
    for (char c : s) if (c != '-') { if (!isxdigit((unsigned char)c)) return false; hex += c; }
    auto part = [&](int at, int n) { return (u32)strtoul(hex.substr(at, n).c_str(), nullptr, 16); };
    g->d1 = part(0, 8); g->d2 = (uint16_t)part(8, 4); g->d3 = (uint16_t)part(12, 4);
    for (int i = 0; i < 8; i++) g->d4[i] = (uint8_t)part(16 + 2 * i, 2);
    return true;
}

// Replaces the connected emulators with those the file lists; returns how many, or -1 if unreadable.
EXPORT int Emulators_Connect(const WCHAR* file) {
    std::ifstream in(narrow(W(file)));
    if (!in) return -1;
    std::vector<Emulator> found;
    std::string line;
    while (std::getline(in, line)) {
        std::istringstream words(line);
        std::string cls, path, kind, version, status;
        Emulator e;
        if (!(words >> cls >> path >> kind >> version >> status) || !parse_guid(cls, &e.cls)) continue;
        e.path = W(path.c_str());
        e.kind = (u32)strtoul(kind.c_str(), nullptr, 0);
        e.version = (u32)strtoul(version.c_str(), nullptr, 0);
        e.status = (int)strtol(status.c_str(), nullptr, 0);
        found.push_back(e);
    }
    std::lock_guard<std::mutex> g(emu_lock);
    g_emulators = found;
    return (int)found.size();
}

// RPCRT4: a GUID from its text form (no braces); 1702 is RPC_S_INVALID_STRING_UUID.
EXPORT int UuidFromStringW(const WCHAR* s, void* out) {
    Guid g;
    if (!parse_guid(narrow(W(s)), &g)) return 1702;
    memcpy(P(S(out)), &g, sizeof g);
    return 0;
}

// SETUPAPI: a device information set is a snapshot of the present emulators of one interface class.
// SP_DEVICE_INTERFACE_DATA: cbSize 28, the index in Reserved at 24.
// SP_DEVICE_INTERFACE_DETAIL_DATA_W: cbSize 6, the device path at 4.
static std::map<u32, std::vector<Emulator>> g_sets;
static u32 g_next_set = 0x5000;
EXPORT void* SetupDiGetClassDevsW(const void* cls, const WCHAR* enumerator, void* hwnd, u32 flags) {
    std::lock_guard<std::mutex> g(emu_lock);
    std::vector<Emulator>& set = g_sets[++g_next_set];
    for (const Emulator& e : g_emulators) if (!memcmp(&e.cls, P(S(cls)), sizeof(Guid))) set.push_back(e);
    return P(g_next_set);
}
EXPORT int SetupDiEnumDeviceInterfaces(void* set, void* devinfo, const void* cls, u32 index, void* data) {
    std::lock_guard<std::mutex> g(emu_lock);
    data = P(S(data));
    auto it = g_sets.find(H(set));
    if (it == g_sets.end() || slot(data, 0) != 28 || index >= it->second.size()) return 0;
    slot(data, 24) = index;
    return 1;
}
EXPORT int SetupDiGetDeviceInterfaceDetailW(void* set, void* data, void* detail, u32 size, u32* required, void* devinfo) {
    std::lock_guard<std::mutex> g(emu_lock);
    data = P(S(data)); detail = P(S(detail)); required = (u32*)P(S(required));
    auto it = g_sets.find(H(set));
    if (it == g_sets.end() || slot(data, 24) >= it->second.size()) return 0;
    const wstr& path = it->second[slot(data, 24)].path;
    u32 need = 4 + (u32)(path.size() + 1) * 2;
    if (required) *required = need;
    if (!detail || size < need || *(u32*)detail != 6) return 0;
    memcpy((char*)detail + 4, path.c_str(), (path.size() + 1) * 2);
    return 1;
}
EXPORT int SetupDiDestroyDeviceInfoList(void* set) { std::lock_guard<std::mutex> g(emu_lock); return g_sets.erase(H(set)) ? 1 : 0; }

// The link library: a link handle names the open link to one emulator.
static std::map<int, Emulator> g_links;
static int g_next_link = 0x4000;
static int OpenLink(const WCHAR* path) {
    std::lock_guard<std::mutex> g(emu_lock);
    for (const Emulator& e : g_emulators) if (e.path == W(path)) { g_links[++g_next_link] = e; return g_next_link; }
    return 0;
}
static int CloseLink(int link) { std::lock_guard<std::mutex> g(emu_lock); return g_links.erase(link) ? 0 : 1; }

// The firmware library: INIT binds it to the emulator on a link; GetEINF gives the emulator's kind and
// firmware version and returns its status, or -1 when no emulator is bound (or its link is closed).
static int g_fw_link;
static int FFWE20Cmd_INIT(int link) { std::lock_guard<std::mutex> g(emu_lock); if (!g_links.count(link)) return -1; g_fw_link = link; return 0; }
static int FFWE20Cmd_GetEINF(u32* info) {
    std::lock_guard<std::mutex> g(emu_lock);
    info = (u32*)P(S(info));
    auto it = g_links.find(g_fw_link);
    if (it == g_links.end()) return -1;
    info[0] = it->second.kind;
    info[1] = it->second.version;
    return it->second.status;
}

// KERNEL32 module loader: the two libraries are installed; a handle counts its loads.
struct Module { const char* name; u32 handle; int loads; std::map<std::string, void*> exports; };
static std::vector<Module> g_modules = {
    {"communilink.dll", 0x61000, 0, {{"OpenLink", (void*)OpenLink}, {"CloseLink", (void*)CloseLink}}},
    {"emulatorfw.dll", 0x62000, 0, {{"FFWE20Cmd_INIT", (void*)FFWE20Cmd_INIT}, {"FFWE20Cmd_GetEINF", (void*)FFWE20Cmd_GetEINF}}},
};
static Module* module(u32 handle) { for (Module& m : g_modules) if (m.handle == handle && m.loads > 0) return &m; return nullptr; }
EXPORT void* LoadLibraryW(const WCHAR* name) {
    std::string n = narrow(W(name));
    n = n.substr(n.find_last_of("\\/") + 1);
    for (char& c : n) c = (char)tolower((unsigned char)c);
    std::lock_guard<std::mutex> g(emu_lock);
    for (Module& m : g_modules) if (n == m.name) { m.loads++; return P(m.handle); }
    return nullptr;
}
EXPORT void* GetProcAddress(void* h, const char* name) {
    std::lock_guard<std::mutex> g(emu_lock);
    Module* m = module(H(h));
    if (!m) return nullptr;
    auto it = m->exports.find(name);
    return it == m->exports.end() ? nullptr : it->second;
}
EXPORT int FreeLibrary(void* h) {
    std::lock_guard<std::mutex> g(emu_lock);
    Module* m = module(H(h));
    if (!m) return 0;
    m->loads--;
    return 1;
}
