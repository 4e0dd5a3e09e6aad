/*
 * A Media Center add-in that creates a native window with a fixed caption and responds to
 * WM_COPYDATA messages sent to it. Launch stores the host's control and then keeps pumping
 * messages. WndProc reads the dwData code from each copy-data message and navigates the host to
 * the slide show or to a visualization. Dispose and the finalizer release the window handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Threading;

using Microsoft.MediaCenter.AddIn;


namespace HP_Remote_Solution
{

    public class MyAddIn : NativeWindow, IAddInModule, IAddInEntryPoint, IDisposable
    {
        public const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// These codes travel in COPYDATASTRUCT.dwData rather than as window message ids, and each
        /// one selects a navigation target.
        /// </summary>
        private const int WM_USER_SLIDESHOW = 0x1000;
        private const int WM_USER_VISUALIZATION = 0x1001;

        HostControl mhcControl;

        /// <summary>
        /// Help prevent multiple disposals.
        /// </summary>
        private bool mblnDisposed = false;

        private string WINDOWTITLE_SERVER = "<HP_OEM_Key_82263811>";

        public MyAddIn()
        {
            CreateParams oCreateParams = new CreateParams();
            oCreateParams.Caption = WINDOWTITLE_SERVER;
            // The handle is created in the constructor, so the window exists and can receive
            // messages before Launch runs.
            this.CreateHandle(oCreateParams);
        }

        #region IAddInModule members

        void IAddInModule.Initialize(IDictionary dictAppInfo, IDictionary dictEntryPoint)
        {
        }

        public void Uninitialize()
        {
        }

        public void Launch(AddInHost host)
        {
            this.mhcControl = host.HostControl;

            // Launch never returns. Every 100 ms, DoEvents dispatches queued messages, which is
            // how WndProc runs on this thread.
            while (true)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// The fields follow the Win32 COPYDATASTRUCT order, so sequential layout is needed for
        /// PtrToStructure to read it correctly from LParam.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                COPYDATASTRUCT copydata = (COPYDATASTRUCT)Marshal.PtrToStructure(
                    m.LParam, typeof(COPYDATASTRUCT));

                // Only the code is used, and cbData and lpData are not read. Any other dwData
                // value falls through with no navigation.
                switch ((int)copydata.dwData)
                {
                    case WM_USER_SLIDESHOW:
                        mhcControl.NavigateToPage(PageId.SlideShow, null);
                        break;

                    case WM_USER_VISUALIZATION:
                        mhcControl.NavigateToPage(PageId.Visualizations, "Ambience:Swirl");
                        break;
                }
            }
            // Every message, including the copy-data ones handled above, still goes to the default
            // processing.
            base.WndProc(ref m);
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called. 
            if (!mblnDisposed)
            {
                if (!this.Handle.Equals(IntPtr.Zero))
                {
                    // ReleaseHandle detaches the handle from this object without destroying the
                    // window.
                    this.ReleaseHandle();
                }

            }
            // This is set outside the check, so repeated calls leave it true and do nothing else.
            mblnDisposed = true;
        }

        ~MyAddIn()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        #endregion Implementation of IDisposable
    }
}
