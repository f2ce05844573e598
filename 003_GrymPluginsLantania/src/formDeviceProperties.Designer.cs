namespace GrymPluginsLantania
{
    partial class formDeviceProperties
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
            this.lbComment = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.lbTrackColor = new System.Windows.Forms.Label();
            this.btnTrackColor = new System.Windows.Forms.Button();
            this.lbTrackThickness = new System.Windows.Forms.Label();
            this.nudTrackThickness = new System.Windows.Forms.NumericUpDown();
            this.lbTrackTransparency = new System.Windows.Forms.Label();
            this.nudTrackTransparency = new System.Windows.Forms.NumericUpDown();
            this.lbCarImage = new System.Windows.Forms.Label();
            this.pbCarImage = new System.Windows.Forms.PictureBox();
            this.btnCarImage = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrackThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrackTransparency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCarImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lbComment
            // 
            this.lbComment.AutoSize = true;
            this.lbComment.Location = new System.Drawing.Point(12, 15);
            this.lbComment.Name = "lbComment";
            this.lbComment.Size = new System.Drawing.Size(57, 13);
            this.lbComment.TabIndex = 0;
            this.lbComment.Text = "Название";
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(130, 12);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(170, 20);
            this.tbComment.TabIndex = 1;
            // 
            // lbTrackColor
            // 
            this.lbTrackColor.AutoSize = true;
            this.lbTrackColor.Location = new System.Drawing.Point(12, 43);
            this.lbTrackColor.Name = "lbTrackColor";
            this.lbTrackColor.Size = new System.Drawing.Size(66, 13);
            this.lbTrackColor.TabIndex = 2;
            this.lbTrackColor.Text = "Цвет трека";
            // 
            // btnTrackColor
            // 
            this.btnTrackColor.Location = new System.Drawing.Point(130, 38);
            this.btnTrackColor.Name = "btnTrackColor";
            this.btnTrackColor.Size = new System.Drawing.Size(60, 23);
            this.btnTrackColor.TabIndex = 3;
            this.btnTrackColor.UseVisualStyleBackColor = false;
            this.btnTrackColor.Click += new System.EventHandler(this.btnTrackColor_Click);
            // 
            // lbTrackThickness
            // 
            this.lbTrackThickness.AutoSize = true;
            this.lbTrackThickness.Location = new System.Drawing.Point(12, 71);
            this.lbTrackThickness.Name = "lbTrackThickness";
            this.lbTrackThickness.Size = new System.Drawing.Size(87, 13);
            this.lbTrackThickness.TabIndex = 4;
            this.lbTrackThickness.Text = "Толщина трека";
            // 
            // nudTrackThickness
            // 
            this.nudTrackThickness.Location = new System.Drawing.Point(130, 68);
            this.nudTrackThickness.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudTrackThickness.Name = "nudTrackThickness";
            this.nudTrackThickness.Size = new System.Drawing.Size(60, 20);
            this.nudTrackThickness.TabIndex = 5;
            // 
            // lbTrackTransparency
            // 
            this.lbTrackTransparency.AutoSize = true;
            this.lbTrackTransparency.Location = new System.Drawing.Point(12, 97);
            this.lbTrackTransparency.Name = "lbTrackTransparency";
            this.lbTrackTransparency.Size = new System.Drawing.Size(110, 13);
            this.lbTrackTransparency.TabIndex = 6;
            this.lbTrackTransparency.Text = "Непрозрачность (hex)";
            // 
            // nudTrackTransparency
            // 
            this.nudTrackTransparency.Hexadecimal = true;
            this.nudTrackTransparency.Location = new System.Drawing.Point(130, 94);
            this.nudTrackTransparency.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudTrackTransparency.Name = "nudTrackTransparency";
            this.nudTrackTransparency.Size = new System.Drawing.Size(60, 20);
            this.nudTrackTransparency.TabIndex = 7;
            // 
            // lbCarImage
            // 
            this.lbCarImage.AutoSize = true;
            this.lbCarImage.Location = new System.Drawing.Point(12, 131);
            this.lbCarImage.Name = "lbCarImage";
            this.lbCarImage.Size = new System.Drawing.Size(57, 13);
            this.lbCarImage.TabIndex = 8;
            this.lbCarImage.Text = "Картинка";
            // 
            // pbCarImage
            // 
            this.pbCarImage.Location = new System.Drawing.Point(130, 122);
            this.pbCarImage.Name = "pbCarImage";
            this.pbCarImage.Size = new System.Drawing.Size(32, 32);
            this.pbCarImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCarImage.TabIndex = 9;
            this.pbCarImage.TabStop = false;
            // 
            // btnCarImage
            // 
            this.btnCarImage.Location = new System.Drawing.Point(170, 126);
            this.btnCarImage.Name = "btnCarImage";
            this.btnCarImage.Size = new System.Drawing.Size(75, 23);
            this.btnCarImage.TabIndex = 10;
            this.btnCarImage.Text = "Выбрать...";
            this.btnCarImage.UseVisualStyleBackColor = true;
            this.btnCarImage.Click += new System.EventHandler(this.btnCarImage_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(144, 168);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 168);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // formDeviceProperties
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(312, 203);
            this.Controls.Add(this.lbComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.lbTrackColor);
            this.Controls.Add(this.btnTrackColor);
            this.Controls.Add(this.lbTrackThickness);
            this.Controls.Add(this.nudTrackThickness);
            this.Controls.Add(this.lbTrackTransparency);
            this.Controls.Add(this.nudTrackTransparency);
            this.Controls.Add(this.lbCarImage);
            this.Controls.Add(this.pbCarImage);
            this.Controls.Add(this.btnCarImage);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formDeviceProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Свойства";
            ((System.ComponentModel.ISupportInitialize)(this.nudTrackThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrackTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCarImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbComment;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Label lbTrackColor;
        private System.Windows.Forms.Button btnTrackColor;
        private System.Windows.Forms.Label lbTrackThickness;
        private System.Windows.Forms.NumericUpDown nudTrackThickness;
        private System.Windows.Forms.Label lbTrackTransparency;
        private System.Windows.Forms.NumericUpDown nudTrackTransparency;
        private System.Windows.Forms.Label lbCarImage;
        private System.Windows.Forms.PictureBox pbCarImage;
        private System.Windows.Forms.Button btnCarImage;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
