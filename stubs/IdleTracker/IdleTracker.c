/* Stands in for IdleTracker.dll, the native hook library that tells the main window when the user
   uses the keyboard or mouse (the automatic absent message when idle). Under Mono on Linux no
   system-wide input hook can be set, so InstallHook reports failure and the program leaves auto
   idle off, as it does when the hook cannot be installed on Windows. */

/* BOOL InstallHook(HWND hwnd, BOOL ...): FALSE, no hook is installed. */
int InstallHook(void *hwnd, int bFlag)
{
    (void)hwnd;
    (void)bFlag;
    return 0;
}

/* BOOL UninstallHook(void): TRUE, there is no hook left to remove. */
int UninstallHook(void)
{
    return 1;
}
