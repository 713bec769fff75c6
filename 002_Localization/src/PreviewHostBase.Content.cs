using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
namespace Localization
{
	public partial class PreviewHostBase
	{
		private System.Windows.FrameworkElement fillElement;
		/// <summary>
		/// Puts the content, and a second element over it when given, on a WPF canvas hosted in
		/// this control. With fill, the content takes the control's size.
		/// </summary>
		public void SetContent(System.Windows.UIElement content, System.Windows.UIElement overlay, bool fill)
		{
			Surface = new System.Windows.Controls.Canvas();
			Surface.Children.Add(content);
			if (overlay != null)
			{
				Surface.Children.Add(overlay);
			}
			fillElement = fill ? content as System.Windows.FrameworkElement : null;
			if (!isAttached)
			{
				HostElement = new ElementHost();
				HostElement.Dock = DockStyle.Fill;
				Controls.Add(HostElement);
				isAttached = true;
			}
			HostElement.Child = Surface;
			FitContent();
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			FitContent();
		}
		private void FitContent()
		{
			if (fillElement != null && Width > 0 && Height > 0)
			{
				fillElement.Width = Width;
				fillElement.Height = Height;
			}
		}
	}
}
