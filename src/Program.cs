/*
 * Entry point whose only work is one call to AutoUpdater.CheckForUpdates.
 */
using System;

public static class Program
{
    [STAThread]
    static void Main()
    {
        AutoUpdater.CheckForUpdates();
    }
}
