/*
 * Runs the main window's message loop on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace oracle {
    static class Program {
        //应用程序的主入口点
        [STAThread]
        static void Main() {
            Application.Run(new FrmMain());
        }
    }
}
