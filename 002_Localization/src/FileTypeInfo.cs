/*
 * Maps a file extension to its preview mode and view kind through a static lookup table.
 */
#nullable disable

using System;

namespace Localization {
  #region Class

  [System.Diagnostics.DebuggerDisplay("{Extension},Type={Type},View={View}")]
  public partial class FileTypeInfo {
    #region Enums

    public enum PreviewMode {
      None,

      Text,

      Markup,

      Image,

      Video,

      Audio,

      Animation,

      Other,

      Document,

      Code,
    }
    #endregion

    #region Enums

    public enum ViewKind {
      Default,

      Original,

      Fit,

      LastSize,

      Hidden,
    }
    #endregion

    #region Static Fields

    /// <summary>
    /// Built once, when the class is first used. Entry 0 doubles as the fallback for unknown
    /// extensions.
    /// </summary>
    private static FileTypeInfo[] table = BuildTable();
    #endregion

    #region Fields

    public string Extension;

    public PreviewMode Type;

    public ViewKind View;
    #endregion
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:未使用のパラメーターを削除します", Justification = "<保留中>")]
    public FileTypeInfo(string extension, PreviewMode type, ViewKind view) {
      Extension = extension;
      Type = type;
      View = view;
    }
    public static FileTypeInfo FromExtension(string extension) {
      // Drops the first character (the dot) and lowercases the rest before comparing, so ".PNG"
      // matches an entry "png". Null or empty input never matches, and any miss returns table[0].
      int index = Array.FindIndex(table, entry => !string.IsNullOrEmpty(extension) && entry.Extension == extension.Substring(1).ToLower());

      return index >= 0 ? table[index] : table[0];
    }
  }
  #endregion
}
