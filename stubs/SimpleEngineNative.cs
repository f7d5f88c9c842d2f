// Stand-in for the native pyramid renderer that SimpleEngine wraps; a renderer is not rebuilt here.
// The engine kept in the block holds its six colours and its context's window and size, and
// rendering draws nothing.
using System;
using System.Runtime.InteropServices;

namespace ManagedSimpleEngine
{
    internal struct HWND__
    {
    }

    internal unsafe struct CSimpleEngine
    {
        public uint TopCorner, RightFront, LeftFront, BackLeft, BackRight, BackBuffer;
        public HWND__* Window;
        public int Width, Height;
    }

    internal static unsafe class NativeMethods
    {
        public static void* New(uint size)
        {
            return Marshal.AllocHGlobal((int)size).ToPointer();
        }

        public static void Delete(void* memory)
        {
            Marshal.FreeHGlobal((IntPtr)memory);
        }

        public static CSimpleEngine* ConstructSimpleEngine(CSimpleEngine* engine)
        {
            *engine = new CSimpleEngine();
            return engine;
        }

        public static void DestructSimpleEngine(CSimpleEngine* engine)
        {
        }

        public static int CCreateContext(CSimpleEngine* engine, HWND__* window, int width, int height)
        {
            if (window == null || width < 1 || height < 1)
                return -1;
            engine->Window = window;
            CResizeContext(engine, width, height);
            return 0;
        }

        public static void CResizeContext(CSimpleEngine* engine, int width, int height)
        {
            engine->Width = width;
            engine->Height = height;
        }

        public static void CRenderContext(CSimpleEngine* engine)
        {
        }

        public static void CReleaseContext(CSimpleEngine* engine)
        {
            engine->Window = null;
        }

        public static uint CSETopCornerColour(CSimpleEngine* engine) { return engine->TopCorner; }
        public static void CSETopCornerColour(CSimpleEngine* engine, uint colour) { engine->TopCorner = colour; }
        public static uint CSERightFrontColour(CSimpleEngine* engine) { return engine->RightFront; }
        public static void CSERightFrontColour(CSimpleEngine* engine, uint colour) { engine->RightFront = colour; }
        public static uint CSELeftFrontColour(CSimpleEngine* engine) { return engine->LeftFront; }
        public static void CSELeftFrontColour(CSimpleEngine* engine, uint colour) { engine->LeftFront = colour; }
        public static uint CSEBackLeftColour(CSimpleEngine* engine) { return engine->BackLeft; }
        public static void CSEBackLeftColour(CSimpleEngine* engine, uint colour) { engine->BackLeft = colour; }
        public static uint CSEBackRightColour(CSimpleEngine* engine) { return engine->BackRight; }
        public static void CSEBackRightColour(CSimpleEngine* engine, uint colour) { engine->BackRight = colour; }
        public static uint CSEBackBufferColour(CSimpleEngine* engine) { return engine->BackBuffer; }
        public static void CSEBackBufferColour(CSimpleEngine* engine, uint colour) { engine->BackBuffer = colour; }
    }
}
