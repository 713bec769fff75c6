using System;
using System.Drawing;
using System.Windows.Forms;
using ZXing;

namespace BrowserApp
{
    #region QRコード管理
    public partial class QrScanForm
    {
        bool isActive;
        EventHandler resultHandler;
        PictureBox preview;

        void InitializeComponents()
        {
            ClientSize = new Size(320, 240);
            preview = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            Controls.Add(preview);
        }

        /// <summary>
        /// The camera preview is created when the form is first shown (the scanner exists by then);
        /// the scanner runs while the form is shown, and closing only hides the form.
        /// </summary>
        void InitializeCamera()
        {
            VisibleChanged += (sender, e) =>
            {
                if (Visible)
                {
                    scanner.Preview ??= new CameraPreview(scanner, preview);
                    if (scanner.AutoStart) scanner.Start();
                }
                else
                {
                    scanner.Stop();
                }
            };
            FormClosing += (sender, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        /// <summary>Decodes the preview's image; a QR code found is handed to the result handler.</summary>
        void OnScanResult(object sender, EventArgs e)
        {
            if (preview.Image is Bitmap image)
            {
                var reader = new BarcodeReader();
                reader.Options.PossibleFormats = new[] { BarcodeFormat.QR_CODE };
                Result result = reader.Decode(image);
                if (result != null)
                {
                    resultHandler(this, new ScanResult(this, result.Text));
                }
            }
        }
    }

    public partial class QrScanner
    {
        public void Start()
        {
            scanTimer.Start();
        }

        public void Stop()
        {
            scanTimer.Stop();
        }
    }

    public partial class ScanResult : EventArgs
    {
        public QrScanForm Source;
    }
    #endregion
}
