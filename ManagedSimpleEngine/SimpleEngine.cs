/*
 * Wraps a native engine object in a disposable managed class. The constructor allocates and builds
 * the native instance, and each other member passes the stored pointer to a NativeMethods call.
 * The context methods forward a window handle and sizes. Six color properties convert between
 * System.Drawing.Color and packed ARGB values on every get and set. Dispose destructs the native
 * object, frees it and clears the pointer.
 */
using System;
using System.ComponentModel;

namespace ManagedSimpleEngine
{
    public class SimpleEngine : IDisposable
    {
        /// <summary>
        /// Null if the allocation returned null, and again after Dispose.
        /// </summary>
        unsafe private CSimpleEngine* engine;

        public unsafe SimpleEngine()
        {
            // Reserves 48 bytes of raw native storage; the native object is then constructed in
            // place inside that block.
            CSimpleEngine* memory = (CSimpleEngine*)NativeMethods.New(48u);
            // Set only after construction returns, so if ConstructSimpleEngine throws, the finally
            // block frees the raw memory and the exception propagates without storing a half-built
            // engine.
            bool constructed = false;
            CSimpleEngine* created;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods.ConstructSimpleEngine(memory);
                }
                else
                {
                    // A failed allocation leaves the engine pointer null instead of throwing.
                    created = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.Delete(memory);
                }
            }
            engine = created;
        }

        /// <summary>
        /// Uses the same order as Dispose: the native destructor runs before the memory is freed.
        /// </summary>
        unsafe private void DestroyEngine()
        {
            if (engine != null)
            {
                NativeMethods.DestructSimpleEngine(engine);
                NativeMethods.Delete(engine);
            }
        }

        public unsafe int CreateContext(IntPtr window, int width, int height)
        {
            // Collapses the native status to 1 or 0: a negative result such as -1 gives 0, while 0
            // or any positive value gives 1.
            return (NativeMethods.CCreateContext(engine, (HWND__*)window.ToPointer(), width, height) < 0) ? 0 : 1;
        }
        public unsafe void ResizeContext(int width, int height)
        {
            NativeMethods.CResizeContext(engine, width, height);
        }

        public unsafe void RenderContext()
        {
            NativeMethods.CRenderContext(engine);
        }

        public unsafe void ReleaseContext()
        {
            NativeMethods.CReleaseContext(engine);
        }

        
        /// <summary>
        /// Property browsers read Category and Description to group these settings and show their
        /// help text.
        /// </summary>
        [Category("Pyramid Colors")]
        [Description("Modifies the color used for rasterizing the top corner vertex.")]
        public unsafe System.Drawing.Color ColorTopCorner
        {
            get
            {
                // The native value is packed ARGB, reinterpreted from uint to int. For example,
                // opaque red 0xFFFF0000 is -65536 as an int, and FromArgb turns it back into alpha
                // 255, red 255.
                return System.Drawing.Color.FromArgb((int)NativeMethods.CSETopCornerColour(engine));
            }
            set
            {
                // ToArgb puts alpha in the top byte, and the uint cast keeps the same bits.
                NativeMethods.CSETopCornerColour(engine, (uint)value.ToArgb());
            }
        }
        
        [Category("Pyramid Colors")]
        [Description("Modifies the color used for rasterizing the right front vertex.")]
        public unsafe System.Drawing.Color ColorRightFront
        {
            get
            {
                return System.Drawing.Color.FromArgb((int)NativeMethods.CSERightFrontColour(engine));
            }
            set
            {
                NativeMethods.CSERightFrontColour(engine, (uint)value.ToArgb());
            }
        }
        
        [Category("Pyramid Colors")]
        [Description("Modifies the color used for rasterizing the left front vertex.")]
        public unsafe System.Drawing.Color ColorLeftFront
        {
            get
            {
                return System.Drawing.Color.FromArgb((int)NativeMethods.CSELeftFrontColour(engine));
            }
            set
            {
                NativeMethods.CSELeftFrontColour(engine, (uint)value.ToArgb());
            }
        }

        [Category("Pyramid Colors")]
        [Description("Modifies the color used for rasterizing the back left vertex.")]
        public unsafe System.Drawing.Color ColorBackLeft
        {
            get
            {
                return System.Drawing.Color.FromArgb((int)NativeMethods.CSEBackLeftColour(engine));
            }
            set
            {
                NativeMethods.CSEBackLeftColour(engine, (uint)value.ToArgb());
            }
        }

        [Category("Pyramid Colors")]
        [Description("Modifies the color used for rasterizing the back right vertex.")]
        public unsafe System.Drawing.Color ColorBackRight
        {
            get
            {
                return System.Drawing.Color.FromArgb((int)NativeMethods.CSEBackRightColour(engine));
            }
            set
            {
                NativeMethods.CSEBackRightColour(engine, (uint)value.ToArgb());
            }
        }

        [Category("Context Settings")]
        [Description("Modifies the color used for clearing the back buffer of the render device.")]
        public unsafe System.Drawing.Color ColorBackBuffer
        {
            get
            {
                return System.Drawing.Color.FromArgb((int)NativeMethods.CSEBackBufferColour(engine));
            }
            set
            {
                NativeMethods.CSEBackBufferColour(engine, (uint)value.ToArgb());
            }
        }
        

        /// <summary>
        /// Native memory is released only when disposing is true. Clearing the pointer afterwards
        /// makes a repeated Dispose do nothing.
        /// </summary>
        unsafe protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (engine != null)
                {
                    NativeMethods.DestructSimpleEngine(engine);
                    NativeMethods.Delete(engine);
                    engine = null;
                }
            }
        }

        #region IDisposable Members
        
        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to finalize this instance, since its native memory has already
            // been released.
            GC.SuppressFinalize(this);
        }
        

        #endregion
    }
}
