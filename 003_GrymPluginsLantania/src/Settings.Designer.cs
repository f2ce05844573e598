namespace GrymPluginsLantania
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbLogin = new System.Windows.Forms.Label();
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lbIntervalMinute = new System.Windows.Forms.Label();
            this.nudIntervalMinute = new System.Windows.Forms.NumericUpDown();
            this.lbMaxVisibleCars = new System.Windows.Forms.Label();
            this.nudMaxVisibleCars = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxVisibleCars)).BeginInit();
            this.SuspendLayout();
            // 
            // lbLogin
            // 
            this.lbLogin.AutoSize = true;
            this.lbLogin.Location = new System.Drawing.Point(12, 15);
            this.lbLogin.Name = "lbLogin";
            this.lbLogin.Size = new System.Drawing.Size(38, 13);
            this.lbLogin.TabIndex = 0;
            this.lbLogin.Text = "Логин";
            // 
            // tbLogin
            // 
            this.tbLogin.Location = new System.Drawing.Point(150, 12);
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.Size = new System.Drawing.Size(150, 20);
            this.tbLogin.TabIndex = 1;
            // 
            // lbPassword
            // 
            this.lbPassword.AutoSize = true;
            this.lbPassword.Location = new System.Drawing.Point(12, 41);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(45, 13);
            this.lbPassword.TabIndex = 2;
            this.lbPassword.Text = "Пароль";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(150, 38);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(150, 20);
            this.tbPassword.TabIndex = 3;
            // 
            // lbIntervalMinute
            // 
            this.lbIntervalMinute.AutoSize = true;
            this.lbIntervalMinute.Location = new System.Drawing.Point(12, 67);
            this.lbIntervalMinute.Name = "lbIntervalMinute";
            this.lbIntervalMinute.Size = new System.Drawing.Size(120, 13);
            this.lbIntervalMinute.TabIndex = 4;
            this.lbIntervalMinute.Text = "Интервал трека, мин.";
            // 
            // nudIntervalMinute
            // 
            this.nudIntervalMinute.Location = new System.Drawing.Point(150, 64);
            this.nudIntervalMinute.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudIntervalMinute.Name = "nudIntervalMinute";
            this.nudIntervalMinute.Size = new System.Drawing.Size(80, 20);
            this.nudIntervalMinute.TabIndex = 5;
            // 
            // lbMaxVisibleCars
            // 
            this.lbMaxVisibleCars.AutoSize = true;
            this.lbMaxVisibleCars.Location = new System.Drawing.Point(12, 93);
            this.lbMaxVisibleCars.Name = "lbMaxVisibleCars";
            this.lbMaxVisibleCars.Size = new System.Drawing.Size(130, 13);
            this.lbMaxVisibleCars.TabIndex = 6;
            this.lbMaxVisibleCars.Text = "Машин на карте, макс.";
            // 
            // nudMaxVisibleCars
            // 
            this.nudMaxVisibleCars.Location = new System.Drawing.Point(150, 90);
            this.nudMaxVisibleCars.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMaxVisibleCars.Name = "nudMaxVisibleCars";
            this.nudMaxVisibleCars.Size = new System.Drawing.Size(80, 20);
            this.nudMaxVisibleCars.TabIndex = 7;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(144, 124);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // Settings
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(312, 159);
            this.Controls.Add(this.lbLogin);
            this.Controls.Add(this.tbLogin);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lbIntervalMinute);
            this.Controls.Add(this.nudIntervalMinute);
            this.Controls.Add(this.lbMaxVisibleCars);
            this.Controls.Add(this.nudMaxVisibleCars);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройки LANTANIA";
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxVisibleCars)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbLogin;
        private System.Windows.Forms.TextBox tbLogin;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lbIntervalMinute;
        private System.Windows.Forms.NumericUpDown nudIntervalMinute;
        private System.Windows.Forms.Label lbMaxVisibleCars;
        private System.Windows.Forms.NumericUpDown nudMaxVisibleCars;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
