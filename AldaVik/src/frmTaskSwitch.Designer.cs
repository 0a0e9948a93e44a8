namespace AldaVik
{
    partial class frmTaskSwitch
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
            this.lstTasks = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstTasks
            // 
            this.lstTasks.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lstTasks.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lstTasks.Location = new System.Drawing.Point(3, 3);
            this.lstTasks.Name = "lstTasks";
            this.lstTasks.Size = new System.Drawing.Size(234, 130);
            this.lstTasks.TabIndex = 0;
            this.lstTasks.LostFocus += new System.EventHandler(this.lstTasks_LostFocus);
            this.lstTasks.SelectedValueChanged += new System.EventHandler(this.lstTasks_SelectedValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnCancel.Location = new System.Drawing.Point(2, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(236, 20);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmTaskSwitch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstTasks);
            this.Name = "frmTaskSwitch";
            this.Load += new System.EventHandler(this.frmTaskSwitch_Load);
            this.LostFocus += new System.EventHandler(this.frmTaskSwitch_LostFocus);
            this.Resize += new System.EventHandler(this.frmTaskSwitch_Resize);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lstTasks;
        private System.Windows.Forms.Button btnCancel;
    }
}
