using System;
using System.Windows.Forms;

namespace lanvoLix
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Blocks until MainForm closes, and the process then ends.
            Application.Run(new MainForm());
        }
    }
}
