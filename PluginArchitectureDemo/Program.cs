/*
 * Runs the demo by starting the Windows Forms message loop on MainForm.
 */
using System;
using System.Windows.Forms;

namespace PluginArchitectureDemo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
