namespace FileCom
{
    partial class frm_FileUpLoadManager
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_FileUpLoadManager));
            this.tb_Files = new System.Windows.Forms.ToolBar();
            this.tb_FileUpload = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.query = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv_UpLoadFiles = new System.Windows.Forms.DataGridView();
            this.DelPhicalFile = new System.Windows.Forms.ToolBarButton();
            this.file = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filetype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uploaddate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filepath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aeskey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_UpLoadFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // tb_Files
            // 
            this.tb_Files.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tb_FileUpload,
            this.toolBarButton2,
            this.DelPhicalFile,
            this.query});
            this.tb_Files.DropDownArrows = true;
            this.tb_Files.ImageList = this.imageList1;
            this.tb_Files.Location = new System.Drawing.Point(0, 0);
            this.tb_Files.Name = "tb_Files";
            this.tb_Files.ShowToolTips = true;
            this.tb_Files.Size = new System.Drawing.Size(744, 41);
            this.tb_Files.TabIndex = 3;
            this.tb_Files.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tb_Files_ButtonClick);
            // 
            // tb_FileUpload
            // 
            this.tb_FileUpload.ImageIndex = 0;
            this.tb_FileUpload.Name = "tb_FileUpload";
            this.tb_FileUpload.Tag = "1";
            this.tb_FileUpload.Text = "上传文件";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.ImageIndex = 1;
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Tag = "2";
            this.toolBarButton2.Text = "刷新";
            // 
            // query
            // 
            this.query.ImageIndex = 2;
            this.query.Name = "query";
            this.query.Tag = "3";
            this.query.Text = "查询";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "OPEN.BMP");
            this.imageList1.Images.SetKeyName(1, "PAINT.BMP");
            this.imageList1.Images.SetKeyName(2, "refresh.bmp");
            this.imageList1.Images.SetKeyName(3, "删除(大).png");
            // 
            // dgv_UpLoadFiles
            // 
            this.dgv_UpLoadFiles.AllowUserToAddRows = false;
            this.dgv_UpLoadFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_UpLoadFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.file,
            this.filetype,
            this.statue,
            this.uid,
            this.uploaddate,
            this.FileDescription,
            this.filepath,
            this.fileid,
            this.aeskey});
            this.dgv_UpLoadFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_UpLoadFiles.Location = new System.Drawing.Point(0, 41);
            this.dgv_UpLoadFiles.Name = "dgv_UpLoadFiles";
            this.dgv_UpLoadFiles.ReadOnly = true;
            this.dgv_UpLoadFiles.RowTemplate.Height = 23;
            this.dgv_UpLoadFiles.Size = new System.Drawing.Size(744, 408);
            this.dgv_UpLoadFiles.TabIndex = 5;
            this.dgv_UpLoadFiles.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_UpLoadFiles_CellMouseClick);
            // 
            // DelPhicalFile
            // 
            this.DelPhicalFile.ImageIndex = 3;
            this.DelPhicalFile.Name = "DelPhicalFile";
            this.DelPhicalFile.Tag = "4";
            this.DelPhicalFile.Text = "删除";
            // 
            // file
            // 
            this.file.DataPropertyName = "file";
            this.file.HeaderText = "文件名称";
            this.file.Name = "file";
            this.file.ReadOnly = true;
            this.file.Width = 200;
            // 
            // filetype
            // 
            this.filetype.DataPropertyName = "filetype";
            this.filetype.HeaderText = "文件类型";
            this.filetype.Name = "filetype";
            this.filetype.ReadOnly = true;
            // 
            // statue
            // 
            this.statue.DataPropertyName = "statue";
            this.statue.HeaderText = "状态";
            this.statue.Name = "statue";
            this.statue.ReadOnly = true;
            // 
            // uid
            // 
            this.uid.DataPropertyName = "username";
            this.uid.HeaderText = "上传人";
            this.uid.Name = "uid";
            this.uid.ReadOnly = true;
            // 
            // uploaddate
            // 
            this.uploaddate.DataPropertyName = "uploaddate";
            this.uploaddate.HeaderText = "上传日期";
            this.uploaddate.Name = "uploaddate";
            this.uploaddate.ReadOnly = true;
            this.uploaddate.Width = 200;
            // 
            // FileDescription
            // 
            this.FileDescription.DataPropertyName = "FileDescription";
            this.FileDescription.HeaderText = "文件描述";
            this.FileDescription.Name = "FileDescription";
            this.FileDescription.ReadOnly = true;
            // 
            // filepath
            // 
            this.filepath.DataPropertyName = "filepath";
            this.filepath.HeaderText = "filepath";
            this.filepath.Name = "filepath";
            this.filepath.ReadOnly = true;
            this.filepath.Visible = false;
            // 
            // fileid
            // 
            this.fileid.DataPropertyName = "fileid";
            this.fileid.HeaderText = "fileid";
            this.fileid.Name = "fileid";
            this.fileid.ReadOnly = true;
            this.fileid.Visible = false;
            // 
            // aeskey
            // 
            this.aeskey.DataPropertyName = "aeskey";
            this.aeskey.HeaderText = "aeskey";
            this.aeskey.Name = "aeskey";
            this.aeskey.ReadOnly = true;
            this.aeskey.Visible = false;
            // 
            // frm_FileUpLoadManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 449);
            this.Controls.Add(this.dgv_UpLoadFiles);
            this.Controls.Add(this.tb_Files);
            this.Name = "frm_FileUpLoadManager";
            this.Text = "FileManager";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_UpLoadFiles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolBar tb_Files;
        private System.Windows.Forms.ToolBarButton tb_FileUpload;
        private System.Windows.Forms.DataGridView dgv_UpLoadFiles;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton query;
        private System.Windows.Forms.ToolBarButton DelPhicalFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn file;
        private System.Windows.Forms.DataGridViewTextBoxColumn filetype;
        private System.Windows.Forms.DataGridViewTextBoxColumn statue;
        private System.Windows.Forms.DataGridViewTextBoxColumn uid;
        private System.Windows.Forms.DataGridViewTextBoxColumn uploaddate;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn filepath;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileid;
        private System.Windows.Forms.DataGridViewTextBoxColumn aeskey;
    }
}
