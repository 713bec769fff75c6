/*
 * Each dialog button closes the dialog with its own ShardPriority answer. close_with records that
 * answer and the check box state before closing.
 */
using System;
using Sheet.Shards;

namespace App
{
    public partial class ConfirmDialog
    {
        private void save_button_click (object sender, EventArgs EventArgs)
        {
            close_with (ShardPriority.Save);
        }

        private void make_button_click (object sender, EventArgs EventArgs)
        {
            close_with (ShardPriority.Make);
        }

        private void cancel_button_click (object sender, EventArgs EventArgs)
        {
            close_with (ShardPriority.Cancel);
        }

        /// <summary>
        /// Keeps the button's answer and the check box, then closes.
        /// </summary>
        private void close_with (ShardPriority ShardPriority)
        {
            Result = ShardPriority;
            // Read at closing, so the box's last state is kept whichever button is pressed, Cancel
            // included.
            Save = CloseInfoCheck.Checked;
            Close ();
        }
    }
}
