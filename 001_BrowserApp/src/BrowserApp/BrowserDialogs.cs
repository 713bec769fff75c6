/*
 * Builds a borderless menu form whose buttons run the view's reload, cache-clearing reload and QR
 * scan commands, plus a plain tool form. BrowserAdapter.ShowContextMenu places the menu at the
 * mouse pointer and activates it. The menu then hides itself when a button is clicked or when it
 * loses activation, so it acts as a popup that is reused rather than rebuilt.
 */
using System;
using System.Windows.Forms;

namespace BrowserApp
{
    #region メニュー
    /// <summary>
    /// The view's dialogs: the menu of the view's commands, and a plain tool form; BrowserForm
    /// owns both.
    /// </summary>
    public class BrowserDialogs
    {
        public Form MenuForm;
        public Form ToolForm;

        public BrowserDialogs(BrowserView view)
        {
            // Manual start position lets ShowContextMenu place the form by Location, and
            // GrowAndShrink sizes it to its buttons.
            MenuForm = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            var commands = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            MenuForm.Controls.Add(commands);
            AddCommand(commands, "Reload", () => view.WebView.Reload());
            // The click returns without waiting for the clear and reload to finish.
            AddCommand(commands, "Clear cache and reload", () => view.ClearAndReloadAsync(true));
            AddCommand(commands, "Scan QR code", () => view.qrScanForm.Show());
            MenuForm.Deactivate += (sender, e) => MenuForm.Hide();
            ToolForm = new Form { ShowInTaskbar = false };
        }

        private void AddCommand(FlowLayoutPanel commands, string text, Action command)
        {
            var button = new Button { Text = text, AutoSize = true, Dock = DockStyle.Fill };
            button.Click += (sender, e) =>
            {
                // Hiding comes first, so the menu is already gone when the command opens another
                // form, and it stays hidden if the command throws.
                MenuForm.Hide();
                command();
            };
            commands.Controls.Add(button);
        }
    }

    public partial class BrowserAdapter
    {
        /// <summary>Shows the view's menu at the mouse pointer.</summary>
        public void ShowContextMenu()
        {
            view.Dialogs.MenuForm.Location = Control.MousePosition;
            view.Dialogs.MenuForm.Show();
            // Activating after Show gives the menu focus, which is what makes its Deactivate
            // handler fire once the user clicks elsewhere.
            view.Dialogs.MenuForm.Activate();
        }
    }
    #endregion
}
