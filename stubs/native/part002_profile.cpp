// Stand-in for the Windows INI file reader (GetPrivateProfileStringW: one value by section and key,
// names compared without case, the value trimmed) and the C runtime's wcstoul (16-bit characters).
#include "win.h"
#include <fstream>
#include <cstring>
#include <cstdlib>

static std::string lower(std::string s) { for (char& c : s) c = (char)tolower((unsigned char)c); return s; }
static std::string trim(const std::string& s) {
    size_t b = s.find_first_not_of(" \t\r\n"), e = s.find_last_not_of(" \t\r\n");
    return b == std::string::npos ? std::string() : s.substr(b, e - b + 1);
}

EXPORT u32 GetPrivateProfileStringW(const WCHAR* section, const WCHAR* key, const WCHAR* def, WCHAR* out, u32 size, const WCHAR* file) {
    wstr value = W(def);
    std::ifstream in(narrow(W(file)));
    std::string line, want = lower(narrow(W(section))), current;
    while (in && std::getline(in, line)) {
        line = trim(line);
        if (line.empty() || line[0] == ';') continue;
        if (line[0] == '[') { current = lower(trim(line.substr(1, line.find(']') - 1))); continue; }
        size_t eq = line.find('=');
        if (current == want && eq != std::string::npos && lower(trim(line.substr(0, eq))) == lower(narrow(W(key)))) {
            value = W(trim(line.substr(eq + 1)).c_str());
            break;
        }
    }
    if (!out || size == 0) return 0;
    u32 n = (u32)value.size() < size - 1 ? (u32)value.size() : size - 1;
    memcpy(out, value.data(), n * 2);
    out[n] = 0;
    return n;
}

CRT(u32, wcstoul, (const WCHAR* s, WCHAR** end, int base)) {
    std::string text;
    for (size_t i = 0; s[i] && s[i] < 0x80; i++) text += (char)s[i];
    char* stop;
    u32 v = (u32)strtoull(text.c_str(), &stop, base);
    if (end) *end = (WCHAR*)s + (stop - text.c_str());
    return v;
}
