/*
 * Reads a media file's metadata with MetadataExtractor, keeping the tag directories plus the
 * width, height and duration. A value of -1 marks a dimension that was not found. Only files whose
 * extension maps to audio, video, image or animation are read. Failures other than three specific
 * messages are kept in ErrorMessage, which PreviewServices uses to pick an error title.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using MetadataExtractor;

namespace Localization {
  #region Class

  public partial class FileMetadata {
    #region Fields

    public IReadOnlyList<MetadataExtractor.Directory> Directories;

    public Size Dimensions;

    public double Duration;

    public string FileName;

    public string ErrorMessage;
    #endregion

    #region Constructors

    public FileMetadata(string path = null) {
      this.Dimensions.Width = -1; // 存在しないことを示す
      this.Dimensions.Height = -1; // 存在しないことを示す
      this.ErrorMessage = null;
      if (path != null) {
        try {
          this.FileName = Path.GetFileName(path);
          FileTypeInfo info = FileTypeInfo.FromExtension(Path.GetExtension(this.FileName));
          if (info.Type == FileTypeInfo.PreviewMode.Audio || info.Type == FileTypeInfo.PreviewMode.Video || info.Type == FileTypeInfo.PreviewMode.Image || info.Type == FileTypeInfo.PreviewMode.Animation) {
            this.Directories = ImageMetadataReader.ReadMetadata(path);
            this.Dimensions.Width = this.ReadIntTag(new[] { StringTable.ReadTextAt616Len22(), StringTable.ReadTextAt472Len10() });
            this.Dimensions.Height = this.ReadIntTag(new[] { StringTable.ReadTextAt3166Len24(), StringTable.ReadTextAt3178Len12() });
            string duration = this.ReadTag(new[] { StringTable.ReadTextAt4612Len16() });
            // TimeSpan.Parse turns a value such as 00:01:30 into 90000 ms. An empty tag leaves
            // Duration at 0.
            if (duration.Length > 0)
              this.Duration = TimeSpan.Parse(duration).TotalMilliseconds;
          }
        } catch (Exception ex) {
          if (ex.Message != StringTable.ReadTextAt4232Len70() && ex.Message != StringTable.ReadTextAt3384Len70() && ex.Message != StringTable.ReadTextAt2730Len46())
            this.ErrorMessage = ex.Message;
        }
      }
    }
    #endregion
  }
  #endregion
}
