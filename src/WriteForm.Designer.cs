namespace IDO211846
{
    partial class WriteForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WriteForm));
            this.chboxWrite = new System.Windows.Forms.CheckBox();
            this.prgWrite = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.CommWTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // chboxWrite
            // 
            this.chboxWrite.AutoSize = true;
            this.chboxWrite.Checked = true;
            this.chboxWrite.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chboxWrite.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.chboxWrite.Location = new System.Drawing.Point(52, 80);
            this.chboxWrite.Name = "chboxWrite";
            this.chboxWrite.Size = new System.Drawing.Size(187, 24);
            this.chboxWrite.TabIndex = 38;
            this.chboxWrite.Text = "Close after completion?";
            this.chboxWrite.UseVisualStyleBackColor = true;
            this.chboxWrite.Click += new System.EventHandler(this.chboxWrite_Click);
            // 
            // prgWrite
            // 
            this.prgWrite.Location = new System.Drawing.Point(-3, 110);
            this.prgWrite.Maximum = 102;
            this.prgWrite.Name = "prgWrite";
            this.prgWrite.Size = new System.Drawing.Size(310, 25);
            this.prgWrite.TabIndex = 37;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnCancel.Location = new System.Drawing.Point(162, 30);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 30);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "No";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnWrite.Location = new System.Drawing.Point(52, 30);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(80, 30);
            this.btnWrite.TabIndex = 35;
            this.btnWrite.Text = "Yes";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // CommWTimer
            // 
            this.CommWTimer.Tick += new System.EventHandler(this.CommWTimer_Tick);
            // 
            // WriteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 132);
            this.Controls.Add(this.chboxWrite);
            this.Controls.Add(this.prgWrite);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnWrite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WriteForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WriteForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WriteForm_FormClosed);
            this.Load += new System.EventHandler(this.WriteForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chboxWrite;
        public System.Windows.Forms.ProgressBar prgWrite;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Timer CommWTimer;
    }
}
