using System;
using System.IO;
using System.Xml.Serialization;

namespace Browser
{
    #region 設定ファイル
    /// <summary>
    /// Each setting class is kept as one XML file, named after the class, in the user's application
    /// data; a missing or unreadable file gives the defaults passed in.
    /// </summary>
    public static class SettingFile
    {
        public static string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BrowserApp");

        public static T Load<T>(T defaults)
        {
            try
            {
                using (var stream = File.OpenRead(PathOf(typeof(T))))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (Exception)
            {
                return defaults;
            }
        }

        public static void Save<T>(T setting)
        {
            Directory.CreateDirectory(Folder);
            using (var stream = File.Create(PathOf(typeof(T))))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, setting);
            }
        }

        private static string PathOf(Type type)
        {
            return Path.Combine(Folder, type.Name + ".xml");
        }
    }

    public interface IScanCamera
    {
        bool ScanCameraReverse { get; }
    }

    public partial class ScanCameraSetting : IScanCamera
    {
        bool IScanCamera.ScanCameraReverse => ScanCameraReverse;
    }
    #endregion
}
