/*
 * Starts the Windows Forms app: enables visual styles, keeps GDI text rendering as the default,
 * then runs frmScriTra as the main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace ScriTra
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmScriTra());
        }
    }
}
