using System;
using System.Windows.Forms;

namespace TextToExcel
{
    /// <summary>
    /// Entry class; the whole application runs on the single UI thread started by Main.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until Form1 closes; closing it ends the process.
            Application.Run(new Form1());
        }
    }
}
