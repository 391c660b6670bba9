// Stand-in for the generic boot-mode device on its serial port (KERNEL32 CreateFileW of "COMn",
// WriteFile, ReadFile). The host attaches a device description file: one line per
// inquiry the device answers, its name and the bytes (hex) of its data ("DeviceCode 01 02 ..."; '#'
// starts a comment). The device takes the command frames written to the port (code, checksum) and
// queues its answer (code, size, data, checksum), or code + 0x80 and a checksum for an inquiry the
// file has no line for or a broken frame.
#include "win.h"
#include <fstream>
#include <sstream>
#include <cstring>
#include <deque>

static std::mutex dev_lock;
static std::map<int, std::vector<unsigned char>> g_answers;
static std::deque<unsigned char> g_reply;
static const u32 PORT_HANDLE = 0x3001;
static const char* const k_inquiries[] = {
    "DeviceCode", "ClockMode", "MultiplicationRatio", "ClockFrequency", "ClockType", "UserBootArea",
    "UserArea", "DataAreaExistence", "DataArea", "EraseBlock", "LineSize", "ProgrammingSize",
};

// Reads the device description; returns the number of inquiries it answers, or -1 if unreadable.
EXPORT int BootDevice_Attach(const WCHAR* path) {
    std::lock_guard<std::mutex> g(dev_lock);
    g_answers.clear();
    g_reply.clear();
    std::ifstream in(narrow(W(path)));
    if (!in) return -1;
    std::string line;
    while (std::getline(in, line)) {
        line = line.substr(0, line.find('#'));
        std::istringstream words(line);
        std::string name, byte;
        if (!(words >> name)) continue;
        for (int code = 1; code <= 12; code++) {
            if (name != k_inquiries[code - 1]) continue;
            std::vector<unsigned char>& answer = g_answers[code];
            while (words >> byte) answer.push_back((unsigned char)std::stoul(byte, nullptr, 16));
        }
    }
    return (int)g_answers.size();
}

EXPORT void* CreateFileW(const WCHAR* name, u32 access, u32 share, void* sa, u32 disposition, u32 flags, void* tmpl) {
    return W(name).rfind(u"COM", 0) == 0 ? P(PORT_HANDLE) : P(0xFFFFFFFFu);
}

static void answer(unsigned char code, const std::vector<unsigned char>* data) {
    std::vector<unsigned char> out{code};
    if (data) { out.push_back((unsigned char)data->size()); out.insert(out.end(), data->begin(), data->end()); }
    else out[0] |= 0x80;
    unsigned char sum = 0;
    for (unsigned char b : out) sum += b;
    out.push_back((unsigned char)(0 - sum));
    g_reply.insert(g_reply.end(), out.begin(), out.end());
}

EXPORT int WriteFile(void* h, const void* buf, u32 n, u32* written, void* ov) {
    if (H(h) != PORT_HANDLE) return 0;
    const unsigned char* b = (const unsigned char*)P(S(buf));
    std::lock_guard<std::mutex> g(dev_lock);
    for (u32 i = 0; i + 1 < n; i += 2) {
        auto it = g_answers.find(b[i]);
        bool intact = (unsigned char)(b[i] + b[i + 1]) == 0;
        answer(b[i], intact && it != g_answers.end() ? &it->second : nullptr);
    }
    *(u32*)P(S(written)) = n;
    return 1;
}

EXPORT int ReadFile(void* h, void* buf, u32 n, u32* read, void* ov) {
    if (H(h) != PORT_HANDLE) return 0;
    unsigned char* b = (unsigned char*)P(S(buf));
    std::lock_guard<std::mutex> g(dev_lock);
    u32 i = 0;
    for (; i < n && !g_reply.empty(); i++) { b[i] = g_reply.front(); g_reply.pop_front(); }
    *(u32*)P(S(read)) = i;
    return 1;
}
