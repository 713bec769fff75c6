using System;
using System.Windows.Forms;

namespace Localization {
  #region Class

  public static class Program {
    #region Public Methods and Operators

    /// <summary>
    /// Shows the file named by the first argument; with none, the window shows its message label,
    /// on which a file can be dropped.
    /// </summary>
    [STAThread]
    public static void Main(string[] args) {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new ViewerWindow(args.Length > 0 ? args[0] : null));
    }
    #endregion
  }

  #endregion
}
