namespace IDO211846
{
    partial class ReadForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadForm));
            this.prgRead = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.CommRTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // prgRead
            // 
            this.prgRead.Location = new System.Drawing.Point(-3, 91);
            this.prgRead.Maximum = 102;
            this.prgRead.Name = "prgRead";
            this.prgRead.Size = new System.Drawing.Size(310, 25);
            this.prgRead.TabIndex = 35;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnCancel.Location = new System.Drawing.Point(162, 31);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 30);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.Text = "No";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRead
            // 
            this.btnRead.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnRead.Location = new System.Drawing.Point(52, 31);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(80, 30);
            this.btnRead.TabIndex = 33;
            this.btnRead.Text = "Yes";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // CommRTimer
            // 
            this.CommRTimer.Tick += new System.EventHandler(this.CommRTimer_Tick);
            // 
            // ReadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 114);
            this.Controls.Add(this.prgRead);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRead);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ReadForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReadForm_FormClosed);
            this.Load += new System.EventHandler(this.ReadForm_Load);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ProgressBar prgRead;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Timer CommRTimer;
    }
}
