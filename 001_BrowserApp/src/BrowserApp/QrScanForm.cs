using System;
using System.Windows.Forms;
using Browser;
using FormFramework;
using ZXing.QrCode.Internal;

namespace BrowserApp;
public partial class QrScanForm : CustomForm
{
    public QrScanForm(EventHandler onResult)
    : base(null, null)
    {
        isActive = true;
        resultHandler = onResult;
        InitializeComponents();
        InitializeCamera();
        // The mirroring flag comes from the saved setting, so it must be loaded after the scanner
        // exists.
        scanner = new QrScanner(ErrorCorrectionLevel.M, OnScanResult, 200, 200, true, 4, true);
        cameraSetting = new ScanCameraSetting();
        cameraSetting = ScanCameraSettingLoader.LoadScanCameraSetting();
        scanner.IsReversed = cameraSetting.ScanCameraReverse;
    }

    QrScanner scanner;

    IScanCamera cameraSetting;
}
