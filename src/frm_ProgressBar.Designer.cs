namespace FileCom
{
    partial class frm_ProgressBar
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.pb_Files = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // pb_Files
            // 
            this.pb_Files.ForeColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.pb_Files.Location = new System.Drawing.Point(12, 12);
            this.pb_Files.Name = "pb_Files";
            this.pb_Files.Size = new System.Drawing.Size(543, 17);
            this.pb_Files.TabIndex = 0;
            // 
            // frm_ProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 42);
            this.Controls.Add(this.pb_Files);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frm_ProgressBar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_ProgressBar";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_ProgressBar_FormClosing);
            this.Load += new System.EventHandler(this.frm_ProgressBar_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar pb_Files;
    }
}
