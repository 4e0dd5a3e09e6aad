// A plain stand-in for the Windows Media Center host's add-in API, which can't be had here:
// only the members that the add-in calls. HostControl prints each page that the host would open.
using System;
using System.Collections;

namespace Microsoft.MediaCenter.AddIn
{
    public interface IAddInModule
    {
        void Initialize(IDictionary dictAppInfo, IDictionary dictEntryPoint);

        void Uninitialize();
    }

    public interface IAddInEntryPoint
    {
        void Launch(AddInHost host);
    }

    public enum PageId
    {
        SlideShow,
        Visualizations
    }

    public class AddInHost
    {
        public HostControl HostControl { get; } = new HostControl();
    }

    public class HostControl
    {
        /// <summary>
        /// Prints the page and its parameter on one line, e.g. "NavigateToPage SlideShow".
        /// </summary>
        public void NavigateToPage(PageId page, object parameter)
        {
            Console.WriteLine(parameter == null ? "NavigateToPage " + page : "NavigateToPage " + page + " " + parameter);
        }
    }
}
