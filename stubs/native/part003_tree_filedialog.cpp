// Stand-in for the common save dialog (COMDLG32: GetSaveFileNameW) as the setup component (003_part)
// opens it. There is no window: the user's answers are the host's input, queued
// with Stub_FileDialogAnswer (a file, or null for Cancel). A name without a folder is taken in the
// folder the dialog opened in. With OFN_FILEMUSTEXIST the dialog refuses a file that does not exist
// and the user answers again; with OFN_OVERWRITEPROMPT the user, having chosen the file, confirms
// replacing it. OPENFILENAMEW as 32-bit code lays it out: lStructSize 0, lpstrFile 28, nMaxFile 32,
// lpstrInitialDir 44, Flags 52. Stub_FileDialogSeen reads back the folder and flags of the last dialog
// and how many answers it refused.
#include "win.h"
#include <cstring>
#include <deque>
#include <unistd.h>

#define OBJ(p) ((void*)P(S(p)))
static const u32 OFN_FILEMUSTEXIST = 0x1000;
static std::deque<std::pair<bool, wstr>> g_answers;
static wstr g_folder;
static u32 g_flags;
static int g_refused;

EXPORT void Stub_FileDialogAnswer(const WCHAR* file) { std::lock_guard<std::recursive_mutex> g(g_lock); g_answers.push_back({file != nullptr, W(file)}); }
EXPORT u32 Stub_FileDialogSeen(WCHAR* folder, int n, int* refused) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    int len = (int)g_folder.size() < n - 1 ? (int)g_folder.size() : n - 1;
    memcpy(folder, g_folder.data(), len * 2); folder[len] = 0;
    *refused = g_refused;
    return g_flags;
}

EXPORT int GetSaveFileNameW(void* ofn) {
    std::lock_guard<std::recursive_mutex> g(g_lock);
    ofn = OBJ(ofn);
    if (slot(ofn, 0) != 88 && slot(ofn, 0) != 76) return 0;                 // CDERR_STRUCTSIZE
    g_folder = W((const WCHAR*)P(slot(ofn, 44)));
    g_flags = slot(ofn, 52);
    g_refused = 0;
    while (!g_answers.empty()) {
        auto answer = g_answers.front();
        g_answers.pop_front();
        if (!answer.first) return 0;                                           // Cancel
        wstr file = answer.second;
        if (file.find(u'/') == wstr::npos && !g_folder.empty()) file = g_folder + u"/" + file;
        if ((g_flags & OFN_FILEMUSTEXIST) && access(narrow(file).c_str(), F_OK) != 0) { g_refused++; continue; }
        if (file.size() + 1 > slot(ofn, 32)) return 0;                         // FNERR_BUFFERTOOSMALL
        WCHAR* out = (WCHAR*)P(slot(ofn, 28));
        memcpy(out, file.data(), file.size() * 2); out[file.size()] = 0;
        return 1;
    }
    return 0;                                                                  // the user closes the dialog
}
