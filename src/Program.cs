/*
 * Starts the message loop on an STA thread, which Windows Forms and the clipboard need, with the
 * discovery form as main window.
 */
using System;
using System.Windows.Forms;

namespace CydaRio
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
