/*
 * Tests MyAddIn by disposing it twice, and by running Example.Program.Main with console input and
 * output redirected so that hex codes become printed page navigations.
 */
using System;
using System.IO;
using System.Threading;

using HP_Remote_Solution;
using Xunit;

namespace Tests
{
    public class MyAddInTests
    {
        [Fact]
        public void DisposeReleasesTheHandleOnce()
        {
            MyAddIn oAddIn = new MyAddIn();
            Assert.NotEqual(IntPtr.Zero, oAddIn.Handle);

            oAddIn.Dispose();
            Assert.Equal(IntPtr.Zero, oAddIn.Handle);
            // A second Dispose, after Handle is already zero, must not throw.
            oAddIn.Dispose();
        }

        [Fact]
        public void CommandCodesOpenTheirPagesAndOthersNothing()
        {
            StringWriter oOutput = new StringWriter();
            Console.SetIn(new StringReader("1234\n1000\n1001\n"));
            Console.SetOut(oOutput);
            // Main blocks in Launch, so it runs on a background thread that cannot keep the test
            // process alive.
            Thread oHost = new Thread(() => Example.Program.Main());
            oHost.IsBackground = true;
            oHost.Start();

            string[] astrExpected = { "NavigateToPage SlideShow", "NavigateToPage Visualizations Ambience:Swirl" };
            DateTime dtEnd = DateTime.Now.AddSeconds(10);
            // Codes are handled asynchronously, so this polls for up to ten seconds for the last
            // expected line. Exact equality below then shows that "1234" printed nothing.
            while (!oOutput.ToString().Contains(astrExpected[1]) && DateTime.Now < dtEnd)
            {
                Thread.Sleep(50);
            }
            Assert.Equal(astrExpected, oOutput.ToString().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
