#nullable disable

using System;
using System.IO;

namespace Toolkit {
  #region Class

  public static class Texts {
    #region Public Methods and Operators

    /// <summary>
    /// The text of a key in the current language.
    /// </summary>
    public static string Resolve(string key) {
      return Localization.LanguageModeSetting.Language.GetString(key);
    }
    #endregion
  }

  #endregion
}

namespace Toolkit.Storage {
  #region Class

  public static class Toolkit {
    #region Public Methods and Operators

    /// <summary>
    /// The user's data folder for the named program, or its sub folder when one is given. It is
    /// not created here.
    /// </summary>
    public static string GetDataPath(string name, string subFolder) {
      string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name);
      return subFolder == null ? path : Path.Combine(path, subFolder);
    }

    /// <summary>
    /// The named folder of web files beside the program.
    /// </summary>
    public static string GetWebRootPath(string name) {
      return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
    }
    #endregion
  }

  #endregion
}
