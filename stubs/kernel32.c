/* Stand-in for the machine's disks: the few kernel32 calls that the program makes, answered on
 * Linux from disk-image files. It is not Windows and no part of the product.
 * The folder named by STUB_DRIVES holds PhysicalDrive0.img, PhysicalDrive1.img, ...:
 *   \\.\PhysicalDriveN   that image file
 *   \\.\X: or \\?\X:     the k-th primary partition (k = X - 'C') of those images, in order, as a slice
 *   \\.\vwin32           fails, as on Windows NT
 *   anything else        a plain file (backslashes become slashes)
 * Built into libkernel32.so by stubs/Stubs.targets. */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <sys/syscall.h>
#include <unistd.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_FUNCTION 1
#define ERROR_SECTOR_NOT_FOUND 27
#define ERROR_INSUFFICIENT_BUFFER 122

typedef struct { int fd; int64_t base, length, pos; int drive; } handle_t;
static handle_t handles[256];
static int last_error;

static int fail(int code) { last_error = code; errno = code; return 0; }

static const char *drives_dir(void) { const char *d = getenv("STUB_DRIVES"); return d ? d : "."; }

static void drive_path(int n, char *out, size_t size) { snprintf(out, size, "%s/PhysicalDrive%d.img", drives_dir(), n); }

/* Finds the k-th primary partition across the drives: its drive, first sector and sector count. */
static int find_partition(int k, int *drive, int64_t *start, int64_t *count)
{
    char path[4096]; unsigned char mbr[512];
    for (int n = 0; ; n++) {
        drive_path(n, path, sizeof path);
        int fd = open(path, O_RDONLY);
        if (fd < 0) return 0;
        ssize_t got = pread(fd, mbr, 512, 0);
        close(fd);
        if (got != 512 || mbr[510] != 0x55 || mbr[511] != 0xAA) continue;
        for (int i = 0; i < 4; i++) {
            unsigned char *e = mbr + 0x1BE + 16 * i;
            uint32_t lba, len;
            memcpy(&lba, e + 8, 4); memcpy(&len, e + 12, 4);
            if (e[4] == 0 || len == 0) continue;
            if (k-- == 0) { *drive = n; *start = lba; *count = len; return 1; }
        }
    }
}

int CreateFile(const char *name, uint32_t access, uint32_t share, uint32_t sa, uint32_t disposition, uint32_t flags, uint32_t tmpl)
{
    char path[4096]; const char *rest = name;
    int64_t base = 0, length = -1; int drive = -1;
    if (!strncmp(name, "\\\\.\\", 4) || !strncmp(name, "\\\\?\\", 4)) rest = name + 4;
    if (!strcasecmp(rest, "vwin32") || disposition == 0) { fail(ERROR_FILE_NOT_FOUND); return -1; }
    if (!strncasecmp(rest, "PhysicalDrive", 13)) {
        drive = atoi(rest + 13);
        drive_path(drive, path, sizeof path);
    } else if (strlen(rest) == 2 && rest[1] == ':') {
        int64_t start, count;
        if (!find_partition((rest[0] | 0x20) - 'c', &drive, &start, &count)) { fail(ERROR_FILE_NOT_FOUND); return -1; }
        drive_path(drive, path, sizeof path);
        base = start * 512; length = count * 512;
    } else {
        snprintf(path, sizeof path, "%s", rest);
        for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    }
    int mode = (access & 0x40000000) ? O_RDWR : O_RDONLY;
    if (disposition == 1) mode |= O_CREAT | O_EXCL;
    else if (disposition == 2) mode |= O_CREAT | O_TRUNC;
    else if (disposition == 4) mode |= O_CREAT;
    else if (disposition == 5) mode |= O_TRUNC;
    int fd = open(path, mode, 0644);
    if (fd < 0 && errno == EACCES && (mode & O_RDWR)) fd = open(path, (mode & ~O_RDWR) | O_RDONLY, 0644);
    if (fd < 0) { fail(errno == EACCES ? ERROR_ACCESS_DENIED : ERROR_FILE_NOT_FOUND); return -1; }
    if (fd >= 256) { close(fd); fail(ERROR_ACCESS_DENIED); return -1; }
    if (length < 0) { struct stat st; fstat(fd, &st); length = st.st_size; }
    handles[fd] = (handle_t){ fd, base, length, 0, drive };
    last_error = 0;
    return fd;
}

static handle_t *get(int h) { return (h > 0 && h < 256 && handles[h].fd == h) ? &handles[h] : NULL; }

int ReadFile(int h, void *buffer, uint32_t count, int32_t *done, int overlapped)
{
    handle_t *f = get(h);
    if (done) *done = 0;
    if (!f) return fail(ERROR_INVALID_HANDLE);
    int64_t left = f->length - f->pos;
    if (left < 0) left = 0;
    if (count > left) count = (uint32_t)left;
    uint32_t got = 0;
    while (got < count) {
        ssize_t r = pread(f->fd, (char *)buffer + got, count - got, f->base + f->pos + got);
        if (r <= 0) break;
        got += r;
    }
    f->pos += got;
    if (done) *done = got;
    last_error = 0;
    return 1;
}

int WriteFile(int h, const void *buffer, int32_t count, int32_t *done, int overlapped)
{
    handle_t *f = get(h);
    if (done) *done = 0;
    if (!f) return fail(ERROR_INVALID_HANDLE);
    ssize_t r = pwrite(f->fd, buffer, count, f->base + f->pos);
    if (r < 0) return fail(ERROR_ACCESS_DENIED);
    f->pos += r;
    if (f->pos > f->length) f->length = f->pos;
    if (done) *done = (int32_t)r;
    last_error = 0;
    return 1;
}

static int seek(handle_t *f, int64_t distance, int method, int64_t *result)
{
    int64_t from = method == 1 ? f->pos : method == 2 ? f->length : 0;
    if (from + distance < 0) return 0;
    f->pos = from + distance;
    *result = f->pos;
    return 1;
}

uint32_t SetFilePointer(int h, uint32_t low, int32_t *high, int method)
{
    handle_t *f = get(h); int64_t pos;
    int64_t distance = high ? (int64_t)(((uint64_t)(uint32_t)*high << 32) | low) : (int32_t)low;
    if (!f) { fail(ERROR_INVALID_HANDLE); return 0xFFFFFFFF; }
    if (!seek(f, distance, method, &pos)) { fail(ERROR_SECTOR_NOT_FOUND); return 0xFFFFFFFF; }
    if (high) *high = (int32_t)(pos >> 32);
    last_error = 0;
    return (uint32_t)pos;
}

int SetFilePointerEx(int h, int64_t distance, int64_t *newPos, int method)
{
    handle_t *f = get(h); int64_t pos;
    if (!f) return fail(ERROR_INVALID_HANDLE);
    if (!seek(f, distance, method, &pos)) return fail(ERROR_SECTOR_NOT_FOUND);
    if (newPos) *newPos = pos;
    return 1;
}

int CloseHandle(int h)
{
    handle_t *f = get(h);
    if (!f) return fail(ERROR_INVALID_HANDLE);
    close(f->fd);
    f->fd = 0;
    return 1;
}

int GetLastError(void) { return last_error; }

int GetCurrentThreadId(void) { return (int)syscall(SYS_gettid); }

/* IOCTLs, answered from the image file: its length, a geometry of 255 heads and 63 sectors, and
 * a model and serial made from the drive number and the image's size. */
int DeviceIoControl(int h, int code, void *in, int inSize, void *out, int outSize, int32_t *returned, void *overlapped)
{
    handle_t *f = get(h);
    unsigned char *o = out;
    if (returned) *returned = 0;
    if (!f) return fail(ERROR_INVALID_HANDLE);
    int64_t cylinders = f->length / (255 * 63 * 512);
    switch ((uint32_t)code) {
    case 0x0007405C: /* IOCTL_DISK_GET_LENGTH_INFO */
        if (outSize < 8) return fail(ERROR_INSUFFICIENT_BUFFER);
        memcpy(o, &f->length, 8);
        if (returned) *returned = 8;
        return 1;
    case 0x00070000: /* IOCTL_DISK_GET_DRIVE_GEOMETRY */
    case 0x000700A0: { /* IOCTL_DISK_GET_DRIVE_GEOMETRY_EX */
        int size = (uint32_t)code == 0x00070000 ? 24 : 32;
        if (outSize < size) return fail(ERROR_INSUFFICIENT_BUFFER);
        uint32_t media = 12, heads = 255, sectors = 63, bytes = 512;
        memset(o, 0, size);
        memcpy(o, &cylinders, 8); memcpy(o + 8, &media, 4); memcpy(o + 12, &heads, 4);
        memcpy(o + 16, &sectors, 4); memcpy(o + 20, &bytes, 4);
        if (size == 32) memcpy(o + 24, &f->length, 8);
        if (returned) *returned = size;
        return 1;
    }
    case 0x002D1400: { /* IOCTL_STORAGE_QUERY_PROPERTY, StorageDeviceProperty */
        char model[32], serial[32];
        snprintf(model, sizeof model, "STUB DISK %d", f->drive < 0 ? 0 : f->drive);
        snprintf(serial, sizeof serial, "STUB%08llX", (unsigned long long)(f->length / 512));
        int size = 36 + (int)strlen(model) + 1 + (int)strlen(serial) + 1;
        if (outSize < size) return fail(ERROR_INSUFFICIENT_BUFFER);
        memset(o, 0, size);
        uint32_t v = 1, modelAt = 36, serialAt = 36 + (uint32_t)strlen(model) + 1;
        memcpy(o, &v, 4); memcpy(o + 4, &size, 4);
        memcpy(o + 16, &modelAt, 4); memcpy(o + 24, &serialAt, 4);
        strcpy((char *)o + modelAt, model); strcpy((char *)o + serialAt, serial);
        if (returned) *returned = size;
        return 1;
    }
    case 0x00090018: /* FSCTL_LOCK_VOLUME: nothing else uses the images */
    case 0x00090020: /* FSCTL_DISMOUNT_VOLUME: nothing is mounted */
    case 0x00070140: /* IOCTL_DISK_UPDATE_PROPERTIES: the partition table is read anew at each open */
        return 1;
    }
    return fail(ERROR_INVALID_FUNCTION);
}

int GetDiskFreeSpaceEx(const char *dir, uint64_t *available, uint64_t *total, uint64_t *free)
{
    struct statvfs st;
    if (!dir || !*dir || (strlen(dir) == 2 && dir[1] == ':')) dir = ".";
    if (statvfs(dir, &st) != 0) return fail(ERROR_FILE_NOT_FOUND);
    if (available) *available = (uint64_t)st.f_bavail * st.f_frsize;
    if (total) *total = (uint64_t)st.f_blocks * st.f_frsize;
    if (free) *free = (uint64_t)st.f_bfree * st.f_frsize;
    return 1;
}
