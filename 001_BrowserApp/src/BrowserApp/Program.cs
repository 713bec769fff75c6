using System;
using System.Windows.Forms;

namespace BrowserApp
{
    static class Program
    {
        /// <summary>
        /// Opens the browser window on the address given on the command line (about:blank without
        /// one); options with no size let the last saved size apply.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new BrowserForm(args.Length > 0 ? args[0] : "about:blank", new BrowserOptions()));
        }
    }
}
