using System;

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
            oAddIn.Dispose();
        }
    }
}
