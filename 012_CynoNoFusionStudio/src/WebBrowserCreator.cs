using System.Windows.Forms;

namespace CynoNo.Fusion.Studio
{
    public static class WebBrowserCreator
    {
        /// <summary>
        /// Creates a browser filling the given control, in front of its other children.
        /// </summary>
        public static WebBrowser CreateWebBrowser(Control parent)
        {
            WebBrowser browser = new WebBrowser();
            browser.Dock = DockStyle.Fill;
            parent.Controls.Add(browser);
            browser.BringToFront();
            return browser;
        }
    }
}
