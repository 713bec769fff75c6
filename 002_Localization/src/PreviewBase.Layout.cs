using System;
using System.Drawing;
namespace Localization
{
	public partial class PreviewBase
	{
		public SliderController Slider;
		/// <summary>
		/// A negative dimension means the size is not known yet; it is kept as 0 until the content
		/// reports it.
		/// </summary>
		public void SetContentSize(Size size)
		{
			ContentSize = new Size(Math.Max(size.Width, 0), Math.Max(size.Height, 0));
		}
		public void AttachSlider(SliderController slider)
		{
			Slider = slider;
		}
		/// <summary>
		/// Asks the host to lay the preview out again.
		/// </summary>
		public void RefreshLayout()
		{
			Host.RefreshLayout();
		}
		/// <summary>
		/// The Title makes the host show the read-error message in place of this preview.
		/// </summary>
		public void ShowLoadError()
		{
			Title = LanguageModeSetting.Language.GetString(StringTable.ReadTextAt100Len28());
			RefreshLayout();
		}
		/// <summary>
		/// Play position in milliseconds and the playing state, driven by the playback controller;
		/// the previews that play override them.
		/// </summary>
		public virtual double Position { get; set; }
		public virtual bool IsPlaying => false;
		public virtual void Play()
		{
		}
		public virtual void Pause()
		{
		}
	}
}
