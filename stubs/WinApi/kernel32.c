/* Stands in for kernel32.dll under Mono: the functions the program imports from it. A named
   file mapping is POSIX shared memory of that name, so two processes that map the same name
   share the bytes, as on Windows. */
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/syscall.h>
#include <sys/utsname.h>
#include <unistd.h>

#define MAX_VIEWS 64

static struct { void *address; size_t length; } views[MAX_VIEWS];
static pthread_mutex_t views_lock = PTHREAD_MUTEX_INITIALIZER;

/* "/" and the name with its slashes replaced, as shm_open wants it. */
static void shm_name(const char *name, char *out, size_t size)
{
    size_t i;

    snprintf(out, size, "/%s", name);
    for (i = 1; out[i]; i++)
    {
        if (out[i] == '/')
            out[i] = '_';
    }
}

/* The mapping handle is the shared memory's descriptor; NULL on failure or without a name.
   hFile is not used: every mapping is backed by memory, as with INVALID_HANDLE_VALUE. */
intptr_t CreateFileMapping(unsigned int hFile, void *lpAttributes, unsigned int flProtect,
                           unsigned int dwMaximumSizeHigh, unsigned int dwMaximumSizeLow, const char *lpName)
{
    char name[256];
    struct stat st;
    off_t size = ((off_t)dwMaximumSizeHigh << 32) | dwMaximumSizeLow;
    int fd;

    if (lpName == NULL)
        return 0;
    shm_name(lpName, name, sizeof name);
    fd = shm_open(name, O_RDWR | O_CREAT, 0600);
    if (fd < 0)
        return 0;
    if (fstat(fd, &st) == 0 && st.st_size < size && ftruncate(fd, size) != 0)
    {
        close(fd);
        return 0;
    }
    return fd;
}

intptr_t OpenFileMapping(unsigned int dwDesiredAccess, int bInheritHandle, const char *lpName)
{
    char name[256];
    int fd;

    if (lpName == NULL)
        return 0;
    shm_name(lpName, name, sizeof name);
    fd = shm_open(name, O_RDWR, 0600);
    return fd < 0 ? 0 : fd;
}

/* A shared read-write view; 0 bytes maps the whole mapping. NULL on failure. */
void *MapViewOfFile(intptr_t hFileMappingObject, unsigned int dwDesiredAccess,
                    unsigned int dwFileOffsetHigh, unsigned int dwFileOffsetLow, size_t dwNumberOfBytesToMap)
{
    off_t offset = ((off_t)dwFileOffsetHigh << 32) | dwFileOffsetLow;
    struct stat st;
    void *address;
    int i;

    if (dwNumberOfBytesToMap == 0)
    {
        if (fstat((int)hFileMappingObject, &st) != 0 || st.st_size <= offset)
            return NULL;
        dwNumberOfBytesToMap = st.st_size - offset;
    }
    address = mmap(NULL, dwNumberOfBytesToMap, PROT_READ | PROT_WRITE, MAP_SHARED, (int)hFileMappingObject, offset);
    if (address == MAP_FAILED)
        return NULL;

    pthread_mutex_lock(&views_lock);
    for (i = 0; i < MAX_VIEWS && views[i].address != NULL; i++)
        ;
    if (i < MAX_VIEWS)
    {
        views[i].address = address;
        views[i].length = dwNumberOfBytesToMap;
    }
    pthread_mutex_unlock(&views_lock);
    return address;
}

int UnmapViewOfFile(void *lpBaseAddress)
{
    int i, result = 0;

    pthread_mutex_lock(&views_lock);
    for (i = 0; i < MAX_VIEWS; i++)
    {
        if (lpBaseAddress != NULL && views[i].address == lpBaseAddress)
        {
            result = munmap(views[i].address, views[i].length) == 0;
            views[i].address = NULL;
            break;
        }
    }
    pthread_mutex_unlock(&views_lock);
    return result;
}

/* OSVERSIONINFOEXA as the program declares it. */
typedef struct
{
    unsigned int dwOSVersionInfoSize;
    unsigned int dwMajorVersion;
    unsigned int dwMinorVersion;
    unsigned int dwBuildNumber;
    unsigned int dwPlatformId;
    char szCSDVersion[128];
    unsigned short wServicePackMajor;
    unsigned short wServicePackMinor;
    unsigned short wSuiteMask;
    unsigned char wProductType;
    unsigned char wReserved;
} OSVERSIONINFOEXA;

/* The running kernel's version (major.minor.patch) on the NT platform id, no service pack. */
int GetVersionEx(OSVERSIONINFOEXA *info)
{
    struct utsname uts;
    unsigned int major = 0, minor = 0, build = 0;

    if (info == NULL || info->dwOSVersionInfoSize < sizeof(OSVERSIONINFOEXA))
        return 0;
    if (uname(&uts) == 0)
        sscanf(uts.release, "%u.%u.%u", &major, &minor, &build);
    memset(&info->dwMajorVersion, 0, sizeof(OSVERSIONINFOEXA) - sizeof(unsigned int));
    info->dwMajorVersion = major;
    info->dwMinorVersion = minor;
    info->dwBuildNumber = build;
    info->dwPlatformId = 2;
    return 1;
}

unsigned int GetCurrentThreadId(void)
{
    return (unsigned int)syscall(SYS_gettid);
}
