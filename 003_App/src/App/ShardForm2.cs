using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// A bundle's window: it opens where its placement file last saw it and saves its location
    /// and size one second after the last move or resize.
    /// </summary>
    public class ShardForm2 : Form
    {
        public ShardForm2 (string last_file_path)
        {
            new ResizeDebouncer (this, last_file_path);
        }
    }
}
