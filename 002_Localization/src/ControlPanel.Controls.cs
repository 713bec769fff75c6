/*
 * Builds the playback panel as a single row of buttons and labels, and keeps the labels in step
 * with the shared playback state. The buttons route to TogglePlay, Step and ToggleLoop, which act
 * on services.Player when one is present and otherwise do nothing. TogglePlay and ToggleLoop then
 * call UpdateLabels, which reads the state and the preview's content size back into the labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Localization {
  #region Class

  public partial class ControlPanel {
    #region Public Methods and Operators

    /// <summary>
    /// Shows the shared state: playing or not, looping or not, the play time and length, the
    /// content size, the zoom and the step length.
    /// </summary>
    public void UpdateLabels() {
      PlayButton.Text = state.IsPlaying ? "||" : ">";
      loopButton.Text = state.IsLooping ? "@" : "-";
      // 83500 ms shows as 0:01:23.50. The h specifier is the hours component only, so a length of
      // a day or more loses its days.
      timeLabel.Text = TimeSpan.FromMilliseconds(state.Time).ToString(@"h\:mm\:ss\.ff");
      durationLabel.Text = TimeSpan.FromMilliseconds(state.Duration).ToString(@"h\:mm\:ss\.ff");
      Size size = services.Preview.ContentSize;
      sizeLabel.Text = $"{size.Width}x{size.Height}";
      zoomLabel.Text = $"{state.Percent}%";
      // Without a player, the speed label keeps its previous text. With one, state.Position must
      // index StepIntervals, and an interval of 33.33 shows as 33.3 ms.
      if (services.Player != null)
        speedLabel.Text = $"{services.Player.StepIntervals[state.Position]:0.#} ms";
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// One row: the menu, step back, play, step forward and loop buttons, then the labels. The
    /// buttons act on the owner's playback controller and the shared state.
    /// </summary>
    private void InitializeControls() {
      // The panel is exactly one row high.
      PanelHeight = RowHeight;
      Height = PanelHeight;
      var row = new FlowLayoutPanel {
        Dock = DockStyle.Fill,
        WrapContents = false,
        Padding = new Padding(LeftMargin, 0, 0, 0)
      };
      // Sizing the font in pixels makes FontHeight match the pixel margins that AddLabel uses to
      // center labels.
      Font = new Font(Font.FontFamily, FontHeight, GraphicsUnit.Pixel);
      menuButton = AddButton(row, "=");
      StepBackButton = AddButton(row, "<");
      PlayButton = AddButton(row, ">");
      StepForwardButton = AddButton(row, ">|");
      loopButton = AddButton(row, "-");
      nameLabel = AddLabel(row, services.FileName);
      timeLabel = AddLabel(row, "");
      durationLabel = AddLabel(row, "");
      sizeLabel = AddLabel(row, "");
      zoomLabel = AddLabel(row, "");
      speedLabel = AddLabel(row, "");
      infoLabel = AddLabel(row, mode.ToString());
      StepBackButton.Click += (sender, e) => Step(-1);
      StepForwardButton.Click += (sender, e) => Step(1);
      PlayButton.Click += (sender, e) => TogglePlay();
      loopButton.Click += (sender, e) => ToggleLoop();
      Controls.Add(row);
      // Fills the empty labels once, before any button is pressed.
      UpdateLabels();
    }

    private Button AddButton(FlowLayoutPanel row, string text) {
      var button = new Button {
        Text = text,
        Size = new Size(ButtonSize, ButtonSize),
        Margin = new Padding(0, (RowHeight - ButtonSize) / 2, Spacing, 0),
        FlatStyle = FlatStyle.Flat
      };
      row.Controls.Add(button);
      return button;
    }

    private Label AddLabel(FlowLayoutPanel row, string text) {
      var label = new Label {
        Text = text,
        AutoSize = true,
        Margin = new Padding(0, (RowHeight - FontHeight) / 2, Spacing, 0)
      };
      row.Controls.Add(label);
      return label;
    }

    private void TogglePlay() {
      if (services.Player == null)
        return;
      if (services.Player.IsRunning)
        services.Player.Stop();
      else
        services.Player.Start();
      // The state is taken from the player after the call rather than flipped, so it matches what
      // the player actually did.
      state.IsPlaying = services.Player.IsRunning;
      UpdateLabels();
    }

    private void Step(int direction) {
      // Labels are not refreshed here.
      services.Player?.Step(direction);
    }

    private void ToggleLoop() {
      if (services.Player == null)
        return;
      // The mode chosen depends on state.IsLooping as it stands before the call, and the loop
      // label is redrawn from that same field.
      if (state.IsLooping)
        services.Player.ApplyDefaultMode();
      else
        services.Player.ApplyAlternateMode();
      UpdateLabels();
    }
    #endregion
  }

  #endregion
}
