using System.Collections.Generic;
using System.Linq;
using System.Text;
using MetadataExtractor;

namespace Localization {
  #region Class

  public partial class FileMetadata {
    #region Public Methods and Operators

    /// <summary>
    /// The first tag found under one of the names, tried in the order given, as an integer; -1
    /// when there is none.
    /// </summary>
    public int ReadIntTag(string[] names) {
      foreach (var (directory, tag) in FindTags(names)) {
        if (directory.TryGetInt32(tag.Type, out int value))
          return value;
      }
      return -1;
    }

    /// <summary>
    /// The description of the first tag found under one of the names; empty when there is none.
    /// </summary>
    public string ReadTag(string[] names) {
      return FindTags(names).Select(found => found.tag.Description).FirstOrDefault(text => text != null) ?? "";
    }

    public bool HasSize() {
      return Dimensions.Width > 0 && Dimensions.Height > 0;
    }

    /// <summary>
    /// The info box text: the file name, then each tag as "[directory] name: description", then
    /// any error.
    /// </summary>
    public string Describe() {
      var text = new StringBuilder();
      text.AppendLine(FileName);
      foreach (MetadataExtractor.Directory directory in Directories ?? new MetadataExtractor.Directory[0]) {
        foreach (Tag tag in directory.Tags)
          text.AppendLine($"[{directory.Name}] {tag.Name}: {tag.Description}");
      }
      if (ErrorMessage != null)
        text.AppendLine(ErrorMessage);
      return text.ToString();
    }
    #endregion

    #region Private Methods

    private IEnumerable<(MetadataExtractor.Directory directory, Tag tag)> FindTags(string[] names) {
      return from name in names
             from directory in Directories
             from tag in directory.Tags
             where tag.Name == name
             select (directory, tag);
    }
    #endregion
  }

  #endregion
}
