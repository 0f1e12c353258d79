/* Stand-in for the Windows kernel32 entry points the workstation calls: _lopen opens a file the
 * way Win32 does (backslashes taken as separators, OF_READ/OF_WRITE/OF_READWRITE in the low bits)
 * and returns the descriptor, or -1 (HFILE_ERROR); CloseHandle closes it. */
#include <fcntl.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

intptr_t _lopen(const char *path, int flags)
{
    char *unix_path = strdup(path);
    if (unix_path == NULL) return -1;
    for (char *p = unix_path; *p; p++) if (*p == '\\') *p = '/';
    int mode = (flags & 3) == 2 ? O_RDWR : (flags & 3) == 1 ? O_WRONLY : O_RDONLY;
    int fd = open(unix_path, mode);
    free(unix_path);
    return fd;
}

int CloseHandle(intptr_t handle)
{
    return close((int)handle) == 0;
}
