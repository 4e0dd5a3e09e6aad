using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using HP_Remote_Solution;
using Microsoft.MediaCenter.AddIn;

namespace Example
{
    /// <summary>
    /// Stands in for the host, which initializes and launches the add-in, and for the programs
    /// that send it WM_COPYDATA: each line of standard input is a command code in hex.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            MyAddIn oAddIn = new MyAddIn();
            ((IAddInModule)oAddIn).Initialize(new Hashtable(), new Hashtable());

            IntPtr hWnd = oAddIn.Handle;
            Thread oSender = new Thread(() => SendCommands(hWnd));
            oSender.IsBackground = true;
            oSender.Start();

            oAddIn.Launch(new AddInHost());
        }

        /// <summary>
        /// Sends each hex code read from standard input to the window, through Mono's internal
        /// XplatUI.SendMessage; a line that is not a hex number is passed over.
        /// </summary>
        private static void SendCommands(IntPtr hWnd)
        {
            Assembly oForms = typeof(NativeWindow).Assembly;
            Type oMsg = oForms.GetType("System.Windows.Forms.Msg");
            MethodInfo oSendMessage = oForms.GetType("System.Windows.Forms.XplatUI").GetMethod("SendMessage",
                BindingFlags.Static | BindingFlags.NonPublic, null,
                new Type[] { typeof(IntPtr), oMsg, typeof(IntPtr), typeof(IntPtr) }, null);

            string strLine;
            while ((strLine = Console.ReadLine()) != null)
            {
                int intCode;
                if (!int.TryParse(strLine, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intCode))
                {
                    continue;
                }

                // A block laid out as COPYDATASTRUCT: dwData, cbData, lpData. The message is
                // queued for the window's thread, so the block is left for it to read.
                IntPtr pCopyData = Marshal.AllocHGlobal(3 * IntPtr.Size);
                Marshal.WriteIntPtr(pCopyData, (IntPtr)intCode);
                Marshal.WriteInt32(pCopyData, IntPtr.Size, 0);
                Marshal.WriteIntPtr(pCopyData, 2 * IntPtr.Size, IntPtr.Zero);
                oSendMessage.Invoke(null, new object[] { hWnd, Enum.ToObject(oMsg, MyAddIn.WM_COPYDATA), IntPtr.Zero, pCopyData });
            }
        }
    }
}
