// Stand-in for the generic boot-mode device and the boot command library that talks to it
// (CGenericBootCmd, module GenericBootCmd.dll): the host attaches a device description file, one
// line per inquiry the device answers ("DeviceCode 01 02 ..."; '#' starts a comment). An inquiry
// the file has no line for gets no answer, and the inquiry fails (returns 0).
#include "win.h"
#include <fstream>
#include <sstream>
#include <cstring>

static std::mutex dev_lock;
static std::map<std::string, std::vector<unsigned char>> g_answers;

// Reads the device description; returns the number of inquiries it answers, or -1 if unreadable.
EXPORT int BootDevice_Attach(const WCHAR* path) {
    std::lock_guard<std::mutex> g(dev_lock);
    g_answers.clear();
    std::ifstream in(narrow(W(path)));
    if (!in) return -1;
    std::string line;
    while (std::getline(in, line)) {
        line = line.substr(0, line.find('#'));
        std::istringstream words(line);
        std::string name, byte;
        if (!(words >> name)) continue;
        std::vector<unsigned char>& answer = g_answers[name];
        while (words >> byte) answer.push_back((unsigned char)std::stoul(byte, nullptr, 16));
    }
    return (int)g_answers.size();
}

// The answer goes to the command object's receive buffer (slot 0, replacing the previous one);
// *ppData points at it and *pSize gives its length.
static int inquire(const char* name, void* cmd, void** ppData, u32* pSize) {
    cmd = P(S(cmd)); ppData = (void**)P(S(ppData)); pSize = (u32*)P(S(pSize));
    std::vector<unsigned char> answer;
    {
        std::lock_guard<std::mutex> g(dev_lock);
        auto it = g_answers.find(name);
        if (it == g_answers.end()) return 0;
        answer = it->second;
    }
    arena_free(P(slot(cmd, 0)));
    void* buf = arena_alloc(answer.size() + 1);
    if (!answer.empty()) memcpy(buf, answer.data(), answer.size());
    slot(cmd, 0) = S(buf);
    *ppData = buf;
    *pSize = (u32)answer.size();
    return 1;
}

#define INQUIRY(name) \
    EXPORT int GenericBootCmd_##name##Inquiry(void* cmd, int p1, u32 p2, void** ppData, u32* pSize) { return inquire(#name, cmd, ppData, pSize); }
INQUIRY(DeviceCode)
INQUIRY(ClockMode)
INQUIRY(MultiplicationRatio)
INQUIRY(ClockFrequency)
INQUIRY(ClockType)
INQUIRY(UserBootArea)
INQUIRY(UserArea)
INQUIRY(DataAreaExistence)
INQUIRY(DataArea)
INQUIRY(EraseBlock)
INQUIRY(LineSize)
INQUIRY(ProgrammingSize)
