namespace FileCom
{
	partial class frm_FileDownLoadManager
	{
		#region 组件设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。 
		/// </summary> 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_FileDownLoadManager));
			this.tb_DownFiles = new System.Windows.Forms.ToolBar();
			this.tb_Down = new System.Windows.Forms.ToolBarButton();
			this.tb_Refresh = new System.Windows.Forms.ToolBarButton();
			this.Query = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.dbv_DownFiles = new System.Windows.Forms.DataGridView();
			this.File = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.filetype = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.statue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.username = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.uploaddate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FileDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.filepath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.aeskey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dbv_DownFiles)).BeginInit();
			this.SuspendLayout();
			// 
			// tb_DownFiles
			// 
			this.tb_DownFiles.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
					this.tb_Down,
					this.tb_Refresh,
					this.Query});
			this.tb_DownFiles.DropDownArrows = true;
			this.tb_DownFiles.ImageList = this.imageList1;
			this.tb_DownFiles.Location = new System.Drawing.Point(0, 0);
			this.tb_DownFiles.Name = "tb_DownFiles";
			this.tb_DownFiles.ShowToolTips = true;
			this.tb_DownFiles.Size = new System.Drawing.Size(744, 41);
			this.tb_DownFiles.TabIndex = 0;
			this.tb_DownFiles.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tb_DownFiles_ButtonClick);
			// 
			// tb_Down
			// 
			this.tb_Down.ImageIndex = 4;
			this.tb_Down.Name = "tb_Down";
			this.tb_Down.Tag = "1";
			this.tb_Down.Text = "下载文件";
			// 
			// tb_Refresh
			// 
			this.tb_Refresh.ImageIndex = 2;
			this.tb_Refresh.Name = "tb_Refresh";
			this.tb_Refresh.Tag = "2";
			this.tb_Refresh.Text = "刷新";
			// 
			// Query
			// 
			this.Query.ImageIndex = 6;
			this.Query.Name = "Query";
			this.Query.Tag = "3";
			this.Query.Text = "查询";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "OPEN.BMP");
			this.imageList1.Images.SetKeyName(1, "refresh.bmp");
			this.imageList1.Images.SetKeyName(2, "PAINT.BMP");
			this.imageList1.Images.SetKeyName(3, "PREVIEW.BMP");
			this.imageList1.Images.SetKeyName(4, "SAVE.BMP");
			this.imageList1.Images.SetKeyName(5, "LOOK.ICO");
			this.imageList1.Images.SetKeyName(6, "refresh.bmp");
			// 
			// dbv_DownFiles
			// 
			this.dbv_DownFiles.AllowUserToAddRows = false;
			this.dbv_DownFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dbv_DownFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
					this.File,
					this.filetype,
					this.statue,
					this.username,
					this.uploaddate,
					this.FileDescription,
					this.id,
					this.filepath,
					this.aeskey});
			this.dbv_DownFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dbv_DownFiles.Location = new System.Drawing.Point(0, 41);
			this.dbv_DownFiles.Name = "dbv_DownFiles";
			this.dbv_DownFiles.ReadOnly = true;
			this.dbv_DownFiles.RowTemplate.Height = 23;
			this.dbv_DownFiles.Size = new System.Drawing.Size(744, 385);
			this.dbv_DownFiles.TabIndex = 1;
			this.dbv_DownFiles.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dbv_DownFiles_CellMouseClick);
			// 
			// File
			// 
			this.File.DataPropertyName = "file";
			this.File.HeaderText = "文件名称";
			this.File.Name = "File";
			this.File.ReadOnly = true;
			this.File.Width = 200;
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
			// username
			// 
			this.username.DataPropertyName = "username";
			this.username.HeaderText = "上传人";
			this.username.Name = "username";
			this.username.ReadOnly = true;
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
			// id
			// 
			this.id.DataPropertyName = "id";
			this.id.HeaderText = "id";
			this.id.Name = "id";
			this.id.ReadOnly = true;
			this.id.Visible = false;
			// 
			// filepath
			// 
			this.filepath.DataPropertyName = "filepath";
			this.filepath.HeaderText = "filepath";
			this.filepath.Name = "filepath";
			this.filepath.ReadOnly = true;
			this.filepath.Visible = false;
			// 
			// aeskey
			// 
			this.aeskey.DataPropertyName = "aeskey";
			this.aeskey.HeaderText = "aeskey";
			this.aeskey.Name = "aeskey";
			this.aeskey.ReadOnly = true;
			this.aeskey.Visible = false;
			// 
			// frm_FileDownLoadManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(744, 426);
			this.Controls.Add(this.dbv_DownFiles);
			this.Controls.Add(this.tb_DownFiles);
			this.Name = "frm_FileDownLoadManager";
			this.Text = "frm_FileDownManager";
			((System.ComponentModel.ISupportInitialize)(this.dbv_DownFiles)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
