/*
 * Enables visual styles and runs Form_PEAQ_Manager as the main window on a single-threaded
 * apartment thread.
 */
using System;
using System.Windows.Forms;

namespace PEAQ_Manager
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form_PEAQ_Manager());
        }
    }
}
