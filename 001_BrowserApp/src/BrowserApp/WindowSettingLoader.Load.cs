/*
 * Loads the saved window and scan-camera settings, giving SettingFile.Load a default object to
 * fall back on, for the window an 800 x 600 content size.
 */
using Browser;

namespace BrowserApp
{
    #region 設定ファイル
    public partial class WindowSettingLoader
    {
        /// <summary>The last content size; 800 x 600 until one is saved.</summary>
        public static BrowserWindowSetting LoadWindowSetting()
        {
            return SettingFile.Load(new BrowserWindowSetting { LastWidth = 800, LastHeight = 600 });
        }
    }

    public partial class ScanCameraSettingLoader
    {
        public static ScanCameraSetting LoadScanCameraSetting()
        {
            return SettingFile.Load(new ScanCameraSetting());
        }
    }
    #endregion
}
