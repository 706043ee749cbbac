/*
 * Runs the configurator window's message loop on a single-threaded apartment thread, as WinForms
 * requires.
 */
using System;
using System.Windows.Forms;

namespace PhotoSyncServiceConfigurator
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new PhotoSyncServiceConfigurator());
        }
    }
}
