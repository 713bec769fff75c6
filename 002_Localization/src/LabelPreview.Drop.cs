using System.Windows.Forms;
namespace Localization
{
	public partial class LabelPreview
	{
		/// <summary>
		/// Takes a file list or a bitmap, as BitmapConverter reads them.
		/// </summary>
		private void OnLabelDragEnter(object sender, DragEventArgs e)
		{
			bool usable = e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.Bitmap);
			e.Effect = usable ? DragDropEffects.Copy : DragDropEffects.None;
		}
		/// <summary>
		/// Opens what was dropped in the host's window, in place of this label.
		/// </summary>
		private void OnLabelDragDrop(object sender, DragEventArgs e)
		{
			Host.Open(new BitmapConverter(e));
		}
	}
}
