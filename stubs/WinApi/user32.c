/* Stands in for user32.dll under Mono: the functions the program imports from it. Mono's
   Windows Forms windows are not native windows that other code can reach, so messages go
   nowhere and window calls succeed without doing anything; only RegisterWindowMessage keeps
   state. */
#include <ctype.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/syscall.h>
#include <unistd.h>

#define MESSAGE_FIRST 0xC000
#define MESSAGE_COUNT 0x4000

static char *message_names[MESSAGE_COUNT];
static pthread_mutex_t message_lock = PTHREAD_MUTEX_INITIALIZER;

/* One number in 0xC000..0xFFFF per name, case ignored as Windows does. The number comes from a
   hash of the name, so every process that registers the same name gets the same number; a name
   whose slot is taken in this process takes the next free one. 0 for an empty name. */
int RegisterWindowMessage(const char *lpString)
{
    uint32_t hash = 2166136261u;
    const char *p;
    int i, slot, result = 0;

    if (lpString == NULL || *lpString == '\0')
        return 0;
    for (p = lpString; *p; p++)
        hash = (hash ^ (unsigned char)tolower((unsigned char)*p)) * 16777619u;

    pthread_mutex_lock(&message_lock);
    for (i = 0; i < MESSAGE_COUNT; i++)
    {
        slot = (hash + i) % MESSAGE_COUNT;
        if (message_names[slot] == NULL)
            message_names[slot] = strdup(lpString);
        if (strcasecmp(message_names[slot], lpString) == 0)
        {
            result = MESSAGE_FIRST + slot;
            break;
        }
    }
    pthread_mutex_unlock(&message_lock);
    return result;
}

/* Posting and sending: no native window receives them here; they report success. */
long long PostMessage(void *hWnd, int Msg, intptr_t wParam, intptr_t lParam)
{
    return 1;
}

int SendNotifyMessage(void *hWnd, int Msg, int wParam, int lParam)
{
    return 1;
}

intptr_t SendMessage(void *hWnd, int Msg, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

/* Synthetic input: reported as all inserted. */
unsigned int SendInput(unsigned int nInputs, void *pInputs, int cbSize)
{
    return nInputs;
}

int RegisterHotKey(void *hWnd, int id, unsigned int fsModifiers, unsigned int vk)
{
    return 1;
}

int UnregisterHotKey(void *hWnd, int id)
{
    return 1;
}

/* Window placement and showing succeed plainly. */
int ShowWindow(void *hWnd, int nCmdShow)
{
    return 1;
}

int SetWindowPos(void *hWnd, void *hWndInsertAfter, int X, int Y, int cx, int cy, unsigned int uFlags)
{
    return 1;
}

/* Every window is a top-level window of this program: no parent, its own root. */
void *GetParent(void *hWnd)
{
    return NULL;
}

void *GetAncestor(void *hwnd, unsigned int gaFlags)
{
    return hwnd;
}

/* The class name of a Windows Forms window; returns the number of characters copied. */
int GetClassName(void *hWnd, char *lpClassName, int nMaxCount)
{
    static const char name[] = "WindowsForms10.Window.8.app.0";
    int n = (int)strlen(name);

    if (lpClassName == NULL || nMaxCount <= 0)
        return 0;
    if (n > nMaxCount - 1)
        n = nMaxCount - 1;
    memcpy(lpClassName, name, n);
    lpClassName[n] = '\0';
    return n;
}

/* No foreground or focused native window is known here. */
void *GetForegroundWindow(void)
{
    return NULL;
}

void *GetFocus(void)
{
    return NULL;
}

void *SetFocus(void *hWnd)
{
    return NULL;
}

/* Any window belongs to this process and the calling thread. */
unsigned int GetWindowThreadProcessId(void *hWnd, unsigned int *lpdwProcessId)
{
    if (lpdwProcessId != NULL)
        *lpdwProcessId = (unsigned int)getpid();
    return (unsigned int)syscall(SYS_gettid);
}

int AttachThreadInput(unsigned int idAttach, unsigned int idAttachTo, int fAttach)
{
    return 1;
}

/* No GUI thread information is available: fails and leaves the structure as it is. */
int GetGUIThreadInfo(unsigned int idThread, void *pgui)
{
    return 0;
}
