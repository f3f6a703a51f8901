/* Stand-in for the Windows User32.dll entry that the menu's view calls (Mono has none): the
   repaint lock is a Windows window feature, so it only answers true. Built with gcc as
   libUser32.so into the output folders that run the view (see User32.targets). */
int LockWindowUpdate(void *hWndLock)
{
    return 1;
}
