namespace GrymPluginsLantania
{
    partial class ribbonElement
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
            this.lbSpeed = new System.Windows.Forms.Label();
            this.lbSpeedValue = new System.Windows.Forms.Label();
            this.lbMaxSpeed = new System.Windows.Forms.Label();
            this.lbMaxSpeedValue = new System.Windows.Forms.Label();
            this.lbPower = new System.Windows.Forms.Label();
            this.lbPowerValue = new System.Windows.Forms.Label();
            this.lbProbeg = new System.Windows.Forms.Label();
            this.lbProbegValue = new System.Windows.Forms.Label();
            this.lbRashod = new System.Windows.Forms.Label();
            this.lbRashodValue = new System.Windows.Forms.Label();
            this.lbActualn = new System.Windows.Forms.Label();
            this.lbActualnValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbSpeed
            // 
            this.lbSpeed.Location = new System.Drawing.Point(3, 3);
            this.lbSpeed.Name = "lbSpeed";
            this.lbSpeed.Size = new System.Drawing.Size(127, 18);
            this.lbSpeed.TabIndex = 0;
            this.lbSpeed.Text = "Скорость, км/ч";
            // 
            // lbSpeedValue
            // 
            this.lbSpeedValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbSpeedValue.Location = new System.Drawing.Point(133, 3);
            this.lbSpeedValue.Name = "lbSpeedValue";
            this.lbSpeedValue.Size = new System.Drawing.Size(84, 18);
            this.lbSpeedValue.TabIndex = 1;
            this.lbSpeedValue.Text = "";
            // 
            // lbMaxSpeed
            // 
            this.lbMaxSpeed.Location = new System.Drawing.Point(3, 25);
            this.lbMaxSpeed.Name = "lbMaxSpeed";
            this.lbMaxSpeed.Size = new System.Drawing.Size(127, 18);
            this.lbMaxSpeed.TabIndex = 2;
            this.lbMaxSpeed.Text = "Макс. скорость, км/ч";
            // 
            // lbMaxSpeedValue
            // 
            this.lbMaxSpeedValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbMaxSpeedValue.Location = new System.Drawing.Point(133, 25);
            this.lbMaxSpeedValue.Name = "lbMaxSpeedValue";
            this.lbMaxSpeedValue.Size = new System.Drawing.Size(84, 18);
            this.lbMaxSpeedValue.TabIndex = 3;
            this.lbMaxSpeedValue.Text = "";
            // 
            // lbPower
            // 
            this.lbPower.Location = new System.Drawing.Point(3, 47);
            this.lbPower.Name = "lbPower";
            this.lbPower.Size = new System.Drawing.Size(127, 18);
            this.lbPower.TabIndex = 4;
            this.lbPower.Text = "Напряжение, В";
            // 
            // lbPowerValue
            // 
            this.lbPowerValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbPowerValue.Location = new System.Drawing.Point(133, 47);
            this.lbPowerValue.Name = "lbPowerValue";
            this.lbPowerValue.Size = new System.Drawing.Size(84, 18);
            this.lbPowerValue.TabIndex = 5;
            this.lbPowerValue.Text = "";
            // 
            // lbProbeg
            // 
            this.lbProbeg.Location = new System.Drawing.Point(223, 3);
            this.lbProbeg.Name = "lbProbeg";
            this.lbProbeg.Size = new System.Drawing.Size(127, 18);
            this.lbProbeg.TabIndex = 6;
            this.lbProbeg.Text = "Пробег, км";
            // 
            // lbProbegValue
            // 
            this.lbProbegValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbProbegValue.Location = new System.Drawing.Point(353, 3);
            this.lbProbegValue.Name = "lbProbegValue";
            this.lbProbegValue.Size = new System.Drawing.Size(84, 18);
            this.lbProbegValue.TabIndex = 7;
            this.lbProbegValue.Text = "";
            // 
            // lbRashod
            // 
            this.lbRashod.Location = new System.Drawing.Point(223, 25);
            this.lbRashod.Name = "lbRashod";
            this.lbRashod.Size = new System.Drawing.Size(127, 18);
            this.lbRashod.TabIndex = 8;
            this.lbRashod.Text = "Расход, л";
            // 
            // lbRashodValue
            // 
            this.lbRashodValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbRashodValue.Location = new System.Drawing.Point(353, 25);
            this.lbRashodValue.Name = "lbRashodValue";
            this.lbRashodValue.Size = new System.Drawing.Size(84, 18);
            this.lbRashodValue.TabIndex = 9;
            this.lbRashodValue.Text = "";
            // 
            // lbActualn
            // 
            this.lbActualn.Location = new System.Drawing.Point(223, 47);
            this.lbActualn.Name = "lbActualn";
            this.lbActualn.Size = new System.Drawing.Size(127, 18);
            this.lbActualn.TabIndex = 10;
            this.lbActualn.Text = "Актуальность";
            // 
            // lbActualnValue
            // 
            this.lbActualnValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbActualnValue.Location = new System.Drawing.Point(353, 47);
            this.lbActualnValue.Name = "lbActualnValue";
            this.lbActualnValue.Size = new System.Drawing.Size(84, 18);
            this.lbActualnValue.TabIndex = 11;
            this.lbActualnValue.Text = "";
            // 
            // ribbonElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbSpeed);
            this.Controls.Add(this.lbSpeedValue);
            this.Controls.Add(this.lbMaxSpeed);
            this.Controls.Add(this.lbMaxSpeedValue);
            this.Controls.Add(this.lbPower);
            this.Controls.Add(this.lbPowerValue);
            this.Controls.Add(this.lbProbeg);
            this.Controls.Add(this.lbProbegValue);
            this.Controls.Add(this.lbRashod);
            this.Controls.Add(this.lbRashodValue);
            this.Controls.Add(this.lbActualn);
            this.Controls.Add(this.lbActualnValue);
            this.Name = "ribbonElement";
            this.Size = new System.Drawing.Size(440, 66);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbSpeed;
        private System.Windows.Forms.Label lbSpeedValue;
        private System.Windows.Forms.Label lbMaxSpeed;
        private System.Windows.Forms.Label lbMaxSpeedValue;
        private System.Windows.Forms.Label lbPower;
        private System.Windows.Forms.Label lbPowerValue;
        private System.Windows.Forms.Label lbProbeg;
        private System.Windows.Forms.Label lbProbegValue;
        private System.Windows.Forms.Label lbRashod;
        private System.Windows.Forms.Label lbRashodValue;
        private System.Windows.Forms.Label lbActualn;
        private System.Windows.Forms.Label lbActualnValue;
    }
}
