/*
 * Builds the table that maps each file extension to a preview mode and a view kind. One entry is
 * added per extension from space-separated lists, with the fallback entry first.
 */
#nullable disable

using System.Collections.Generic;

namespace Localization {
  #region Class

  public partial class FileTypeInfo {
    #region Private Methods

    /// <summary>
    /// Entry 0 is the fallback: no extension and no preview. Every image format is Image; the
    /// viewer reads through Magick.NET those that WPF can't decode.
    /// </summary>
    private static FileTypeInfo[] BuildTable() {
      var entries = new List<FileTypeInfo> { new FileTypeInfo("", PreviewMode.None, ViewKind.Default) };
      Add(entries, PreviewMode.Image, ViewKind.Original, "bmp png jpg jpeg jpe jfif tif tiff ico webp heic heif avif psd tga dds");
      Add(entries, PreviewMode.Animation, ViewKind.Original, "gif");
      Add(entries, PreviewMode.Video, ViewKind.Fit, "mp4 m4v mov wmv avi mpg mpeg");
      Add(entries, PreviewMode.Audio, ViewKind.Default, "mp3 wav wma m4a aac");
      Add(entries, PreviewMode.Text, ViewKind.LastSize, "txt log csv md");
      Add(entries, PreviewMode.Code, ViewKind.LastSize, "cs js ts json xml css py c cpp h java sh bat ps1 ini yml yaml sql");
      Add(entries, PreviewMode.Markup, ViewKind.LastSize, "html htm xhtml svg");
      Add(entries, PreviewMode.Document, ViewKind.LastSize, "pdf");
      return entries.ToArray();
    }

    private static void Add(List<FileTypeInfo> entries, PreviewMode type, ViewKind view, string extensions) {
      // Splits on single spaces, so a doubled space would add an entry with an empty extension,
      // like the fallback's. Extensions are listed without a dot and in lower case. An extension
      // named in two lists gets two entries.
      foreach (string extension in extensions.Split(' '))
        entries.Add(new FileTypeInfo(extension, type, view));
    }
    #endregion
  }

  #endregion
}
