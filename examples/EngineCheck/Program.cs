// Runs a SimpleEngine on a real window: creates its context, sets and reads back colours, resizes,
// renders, releases and disposes, then tries once a null window, printing what came back.
using System;
using System.Drawing;
using System.Windows.Forms;
using ManagedSimpleEngine;

namespace EngineCheck
{
    static class Program
    {
        static void Main()
        {
            using (Form window = new Form())
            using (SimpleEngine engine = new SimpleEngine())
            {
                Console.WriteLine("CreateContext on the window: " + engine.CreateContext(window.Handle, 640, 480));
                engine.ColorTopCorner = Color.Red;
                engine.ColorBackBuffer = Color.CornflowerBlue;
                Console.WriteLine("ColorTopCorner: " + engine.ColorTopCorner);
                Console.WriteLine("ColorBackBuffer: " + engine.ColorBackBuffer);
                engine.ResizeContext(800, 600);
                engine.RenderContext();
                engine.ReleaseContext();
                Console.WriteLine("CreateContext on a null window: " + engine.CreateContext(IntPtr.Zero, 640, 480));
            }
        }
    }
}
