namespace App
{
    partial class ConfirmDialog
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SignNameLabel = new System.Windows.Forms.Label();
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.DetailInfoLabel = new System.Windows.Forms.Label();
            this.CloseInfoCheck = new System.Windows.Forms.CheckBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.MakeButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SignNameLabel
            // 
            this.SignNameLabel.AutoSize = true;
            this.SignNameLabel.Location = new System.Drawing.Point(12, 15);
            this.SignNameLabel.Name = "SignNameLabel";
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.AutoSize = true;
            this.UserNameLabel.Location = new System.Drawing.Point(12, 45);
            this.UserNameLabel.Name = "UserNameLabel";
            // 
            // DetailInfoLabel
            // 
            this.DetailInfoLabel.AutoSize = true;
            this.DetailInfoLabel.Location = new System.Drawing.Point(12, 75);
            this.DetailInfoLabel.Name = "DetailInfoLabel";
            // 
            // CloseInfoCheck
            // 
            this.CloseInfoCheck.AutoSize = true;
            this.CloseInfoCheck.Location = new System.Drawing.Point(12, 110);
            this.CloseInfoCheck.Name = "CloseInfoCheck";
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(12, 145);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(100, 28);
            this.SaveButton.Click += new System.EventHandler(this.save_button_click);
            // 
            // MakeButton
            // 
            this.MakeButton.Location = new System.Drawing.Point(122, 145);
            this.MakeButton.Name = "MakeButton";
            this.MakeButton.Size = new System.Drawing.Size(100, 28);
            this.MakeButton.Click += new System.EventHandler(this.make_button_click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(232, 145);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(100, 28);
            this.CancelButton.Click += new System.EventHandler(this.cancel_button_click);
            // 
            // ConfirmDialog
            // 
            this.ClientSize = new System.Drawing.Size(344, 185);
            this.Controls.Add(this.SignNameLabel);
            this.Controls.Add(this.UserNameLabel);
            this.Controls.Add(this.DetailInfoLabel);
            this.Controls.Add(this.CloseInfoCheck);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.MakeButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "ConfirmDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
