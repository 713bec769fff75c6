namespace Localization {
  #region Class

  /// <summary>
  /// Held by the preview, the panel state and the playback controller; the files call no member
  /// of it.
  /// </summary>
  public class PreviewLoader {
  }

  #endregion
  #region Class

  /// <summary>
  /// Held by SampleBuffer; the files call no member of it.
  /// </summary>
  public class PopulatorFrames {
  }

  #endregion
  #region Class

  /// <summary>
  /// Sample bytes for the audio waveform, drawn from column StartX and up to row StartY.
  /// </summary>
  public class ByteSource {
    #region Fields

    public byte[] Data;

    public int StartX;

    public int StartY;
    #endregion

    #region Constructors

    public ByteSource(byte[] data, int startX = 0, int startY = 0) {
      Data = data;
      StartX = startX;
      StartY = startY;
    }
    #endregion
  }

  #endregion
}
