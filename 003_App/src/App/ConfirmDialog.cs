/*
 * Fixed-size modal form that collects a sign name, creator name and details. It offers save,
 * cancel and make buttons and a checkbox for saving the screen on exit. Result stays Cancel unless
 * other code changes it, so a dialog closed without a choice reports cancellation.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Sheet.Shards;
using GWin;

namespace App
{
    public partial class ConfirmDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button SaveButton;
        /// <summary>
        /// The new modifier hides Form.CancelButton, so this name refers to the button field and
        /// not to the form's cancel-button property.
        /// </summary>
        private new System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button MakeButton;
        private System.Windows.Forms.CheckBox CloseInfoCheck;
        private System.Windows.Forms.Label SignNameLabel;
        private System.Windows.Forms.Label UserNameLabel;
        private System.Windows.Forms.Label DetailInfoLabel;

        public ShardPriority Result {get;private set;}
        public bool Save {get;private set;}

        public ConfirmDialog ()
        {
            // This must run first, because the label and button fields are created here and the
            // text assignments below would otherwise meet null fields.
            InitializeComponent ();

            SaveButton.Text = TmBase.Utility.Japanese.Text("保存");
            CancelButton.Text = TmBase.Utility.Japanese.Text("キャンセル");
            MakeButton.Text = TmBase.Utility.Japanese.Text("作成");
            CloseInfoCheck.Text = TmBase.Utility.Japanese.Text("終了時この設定画面をサインへ保存");
            SignNameLabel.Text = TmBase.Utility.Japanese.Text("サイン名：");
            DetailInfoLabel.Text = TmBase.Utility.Japanese.Text("詳細情報：");
            UserNameLabel.Text = TmBase.Utility.Japanese.Text("作成者名：");
            
            this.Text = TmBase.Utility.Japanese.Text("サイン情報入力");

            // A fixed border and no maximize or minimize box stop the user from resizing the
            // designed layout.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;

            Result = ShardPriority.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container exists only when the designer added components, and it is
            // disposed only for an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
