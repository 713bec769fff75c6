/*
 * Defines the shared base for preview controls. PreviewBase holds the size, zoom, mode, file path,
 * theme and state fields that each preview type fills in, and stores the services it was built
 * with in Host. PreviewHostBase adds a WPF Canvas and an ElementHost for previews drawn with WPF
 * elements. LabelPreview shows one centred text label that accepts drag-and-drop.
 */
using System;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Message = System.Windows.Forms.Message;
using System.Drawing.Imaging;
using Path = System.IO.Path;
namespace Localization
{
	public partial class PreviewBase : ContainerControl, IDisposable
	{
		public Size ContentSize;
		public float DpiScale = 1f;
		public PreviewLoader Handler;
		public bool IsReady;
		public bool ShowToolbar = true;
		public bool IsClosed;
		public string Title;
		public double ZoomFactor = 1.0;
		public double Duration;
		public FileTypeInfo.PreviewMode Mode;
		public string FilePath;
		public bool IsFileBacked;
		public Color ThemeColor;
		public HostContext Host;
		public PreviewBase(PreviewServices services)
		{
			Host = services;
		}
		/// <summary>
		/// Hides the inherited Dispose with a virtual one, so subclasses can override it to release
		/// their own controls and then call this to run the ContainerControl disposal.
		/// </summary>
		public new virtual void Dispose()
		{
			base.Dispose();
		}
	}
	public partial class PreviewHostBase : PreviewBase
	{
		public System.Windows.Controls.Canvas Surface;
		public ElementHost HostElement;
		private bool isAttached;
		public PreviewHostBase(PreviewServices services) : base(services)
		{
			Host = services;
		}
	}
	public partial class LabelPreview : PreviewBase, IDisposable
	{
		private Label label;
		public LabelPreview(PreviewServices services, string text = "") : base(services)
		{
			// Control and label share one ContentSize of 240 by 70, so the label covers the whole
			// control and its centred text sits in the middle of the preview.
			base.Size = (ContentSize = new Size(240, 70));
			label = new Label();
			label.Size = ContentSize;
			label.AutoSize = false;
			label.Font = new Font("", 9f);
			label.Location = new Point(0, 0);
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Text = text;
			label.AllowDrop = true;
			label.DragEnter += new DragEventHandler(OnLabelDragEnter);
			label.DragDrop += new DragEventHandler(OnLabelDragDrop);
			base.Controls.Add(label);
		}
		public override void Dispose()
		{
			label.Dispose();
			base.Dispose();
		}
	}
	public partial class PreviewDefaults
	{
	}
}
