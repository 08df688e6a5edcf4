/* Stand-in for the USB HID device and setupapi.dll / kernel32.dll, built as libsetupapi.so and
   libkernel32.so for Mono. The devices present are the files named in HID_DEVICES (':' between);
   each report written appends a line to its file: the time in ms, then each byte in hex. */
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

typedef struct { unsigned cbSize; char guid[16]; unsigned flags; size_t reserved; } IFACE;

const char *SetupDiGetClassDevs(void *guid, void *enumerator, void *parent, unsigned flags)
{
    const char *devices = getenv("HID_DEVICES");
    return devices ? devices : "";
}

int SetupDiDestroyDeviceInfoList(const char *set)
{
    return 1;
}

/* The index-th path of the set, or NULL; its length goes to *len. */
static const char *device(const char *set, size_t index, size_t *len)
{
    while (index-- && set)
        if ((set = strchr(set, ':')))
            set++;
    return set && (*len = strcspn(set, ":")) ? set : NULL;
}

int SetupDiEnumDeviceInterfaces(const char *set, void *info, void *guid, unsigned index, IFACE *data)
{
    size_t len;
    data->reserved = index;
    return device(set, index, &len) != NULL;
}

int SetupDiGetDeviceInterfaceDetail(const char *set, IFACE *data, char *detail, unsigned size,
                                    unsigned *required, void *info)
{
    size_t len, i;
    const char *path = device(set, data->reserved, &len);
    *required = 4 + 2 * (len + 1);
    if (!detail || size < *required)
        return 0;
    for (i = 0; i <= len; i++) {
        detail[4 + 2 * i] = i < len ? path[i] : 0;
        detail[5 + 2 * i] = 0;
    }
    return 1;
}

/* Opens an existing device file; a missing one is an unplugged device. */
void *CreateFile(const unsigned short *name, unsigned access, unsigned share, void *security,
                 unsigned disposition, unsigned flags, void *template)
{
    char path[4096];
    size_t i = 0;
    while ((path[i] = (char) name[i]))
        i++;
    return (void *) (long) open(path, O_WRONLY | O_APPEND);
}

int WriteFile(void *file, const unsigned char *buffer, unsigned count, unsigned *written, void *overlapped)
{
    char line[32 + 3 * count];
    struct timespec now;
    unsigned i;
    clock_gettime(CLOCK_REALTIME, &now);
    int n = sprintf(line, "%lld", now.tv_sec * 1000LL + now.tv_nsec / 1000000);
    for (i = 0; i < count; i++)
        n += sprintf(line + n, " %02x", buffer[i]);
    line[n++] = '\n';
    *written = count;
    return write((int) (long) file, line, n) == n;
}
