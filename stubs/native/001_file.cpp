// Stand-in for MFC's CFile and CArchive on a file. CFile keeps its handle (a small number naming an
// open C stream) at 4; CArchive keeps m_nMode at 24 (bit 0: loading) and its CFile at 36. Counts
// are stored as MFC does: a WORD, or 0xFFFF and a DWORD. Reading a count past the end of the file
// raises the end-of-file archive exception; Read itself returns what it got.
#include "win.h"
#include <cstdio>

#define OBJ(p) ((void*)P(S(p)))
static const u32 hFileNull = 0xFFFFFFFF;
static std::mutex file_lock;
static std::map<u32, FILE*> g_files;
static u32 g_next_file = 0x3000;

static FILE* stream(void* file) {
    std::lock_guard<std::mutex> g(file_lock);
    auto it = g_files.find(slot(file, 4));
    return it == g_files.end() ? nullptr : it->second;
}

EXPORT void* File_Construct(void* file) { file = OBJ(file); slot(file, 4) = hFileNull; return file; }
// flags: modeWrite 1, modeReadWrite 2, modeCreate 0x1000; a failure puts fileNotFound (2) in the
// exception's m_cause at 8.
EXPORT int File_Open(void* file, const WCHAR* name, u32 flags, void* exc) {
    file = OBJ(file); exc = OBJ(exc);
    const char* mode = (flags & 0x1000) ? ((flags & 2) ? "w+b" : "wb") : ((flags & 3) ? "r+b" : "rb");
    FILE* f = fopen(narrow(W(name)).c_str(), mode);
    if (!f) { if (exc) slot(exc, 8) = 2; return 0; }
    std::lock_guard<std::mutex> g(file_lock);
    g_files[++g_next_file] = f;
    slot(file, 4) = g_next_file;
    return 1;
}
EXPORT void File_Close(void* file) {
    file = OBJ(file);
    if (FILE* f = stream(file)) { fclose(f); std::lock_guard<std::mutex> g(file_lock); g_files.erase(slot(file, 4)); }
    slot(file, 4) = hFileNull;
}

EXPORT void* Archive_Construct(void* ar, void* file, u32 mode, int bufSize, void* buf) {
    ar = OBJ(ar); slot(ar, 24) = mode; slot(ar, 36) = S(file); return ar;
}
static FILE* ar_stream(void* ar) { return stream(P(slot(ar, 36))); }
EXPORT void Archive_Close(void* ar) { ar = OBJ(ar); if (FILE* f = ar_stream(ar)) fflush(f); slot(ar, 36) = 0; }
EXPORT void AfxThrowArchiveException(int cause, const WCHAR* name);
static u32 ar_read(void* ar, void* buf, u32 n) { FILE* f = ar_stream(ar); return f ? (u32)fread(buf, 1, n, f) : 0; }
static void ar_write(void* ar, const void* buf, u32 n) { if (FILE* f = ar_stream(ar)) fwrite(buf, 1, n, f); }
EXPORT u32 Archive_Read(void* ar, void* buf, u32 n) { return ar_read(OBJ(ar), OBJ(buf), n); }
EXPORT void Archive_Write(void* ar, const void* buf, u32 n) { ar_write(OBJ(ar), OBJ(buf), n); }
EXPORT void Archive_WriteCount(void* ar, u32 count) {
    ar = OBJ(ar);
    uint16_t w = count < 0xFFFF ? (uint16_t)count : 0xFFFF;
    ar_write(ar, &w, 2);
    if (w == 0xFFFF) ar_write(ar, &count, 4);
}
EXPORT u32 Archive_ReadCount(void* ar) {
    ar = OBJ(ar);
    uint16_t w = 0;
    if (ar_read(ar, &w, 2) != 2) { AfxThrowArchiveException(3, nullptr); return 0; }
    if (w != 0xFFFF) return w;
    u32 count = 0;
    if (ar_read(ar, &count, 4) != 4) AfxThrowArchiveException(3, nullptr);
    return count;
}
