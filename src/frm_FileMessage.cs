/*
 * Lists the files getFileInfoNoDownLoad returns for the logged-in user and lets the user download
 * one by double-clicking its row. Load looks up the user id from UserInfo.UserName and binds the
 * first returned table. A double-click passes the current row's values to frm_FileDownLoad and,
 * after a successful download, sets that file's status to 1 through FileServices.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FileCom
{
    public class frm_FileMessage : FormEx
    {
        private System.Windows.Forms.DataGridView dgv_DownFiles;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.DataGridViewTextBoxColumn file;
        private System.Windows.Forms.DataGridViewTextBoxColumn filetype;
        private System.Windows.Forms.DataGridViewTextBoxColumn statue;
        private System.Windows.Forms.DataGridViewTextBoxColumn uploaddate;
        private System.Windows.Forms.DataGridViewTextBoxColumn username;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn filepath;
        private System.Windows.Forms.DataGridViewTextBoxColumn aeskey;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dgv_DownFiles = new System.Windows.Forms.DataGridView();
            this.file = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filetype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uploaddate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.username = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filepath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aeskey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_Close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_DownFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_DownFiles
            // 
            this.dgv_DownFiles.AllowUserToAddRows = false;
            this.dgv_DownFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_DownFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.file,
            this.filetype,
            this.statue,
            this.uploaddate,
            this.username,
            this.FileDescription,
            this.id,
            this.filepath,
            this.aeskey});
            this.dgv_DownFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgv_DownFiles.Location = new System.Drawing.Point(0, 0);
            this.dgv_DownFiles.Name = "dgv_DownFiles";
            this.dgv_DownFiles.RowTemplate.Height = 23;
            this.dgv_DownFiles.Size = new System.Drawing.Size(743, 385);
            this.dgv_DownFiles.TabIndex = 0;
            this.dgv_DownFiles.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_DownFiles_CellMouseClick);
            this.dgv_DownFiles.DoubleClick += new System.EventHandler(this.dgv_DownFiles_DoubleClick);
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
            // uploaddate
            // 
            this.uploaddate.DataPropertyName = "uploaddate";
            this.uploaddate.HeaderText = "上传日期";
            this.uploaddate.Name = "uploaddate";
            this.uploaddate.ReadOnly = true;
            this.uploaddate.Width = 200;
            // 
            // username
            // 
            this.username.DataPropertyName = "username";
            this.username.HeaderText = "上传人";
            this.username.Name = "username";
            this.username.ReadOnly = true;
            // 
            // FileDescription
            // 
            this.FileDescription.DataPropertyName = "FileDescription";
            this.FileDescription.HeaderText = "文件描述";
            this.FileDescription.Name = "FileDescription";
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
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(656, 391);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "关闭";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // frm_FileMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 424);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.dgv_DownFiles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_FileMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "最新文件下载";
            this.Load += new System.EventHandler(this.frm_FileMessage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_DownFiles)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose passes straight to
        /// the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frm_FileMessage()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frm_FileMessage_Load(object sender, EventArgs e)
        {
            FileProxy.FileWebServices.FileServices fileWebServices = new FileProxy.FileWebServices.FileServices();
            // The name is turned into an id first because getFileInfoNoDownLoad takes the id.
            int userid = fileWebServices.getUserIdByUserName(UserInfo.UserName);
            DataSet ds = fileWebServices.getFileInfoNoDownLoad(userid);

            fileWebServices.Dispose();

            // Close is requested when nothing is pending, but the method continues and binds the
            // empty table.
            if (ds.Tables[0].Rows.Count == 0)
            {
                this.Close();
            }
            dgv_DownFiles.DataSource = ds.Tables[0];

            // Highlights the current row only when the table had rows, since CurrentRow is null on
            // an empty grid.
            if (dgv_DownFiles.Rows.Count > 0)
            {
                dgv_DownFiles.CurrentRow.Selected = true;
            }
        }

        private void dgv_DownFiles_DoubleClick(object sender, EventArgs e)
        {
            dgv_DownFiles.CurrentRow.Selected = true;
            // Cells are looked up by column name, including the hidden filepath and id columns and
            // the editable FileDescription column.
            string fileName = dgv_DownFiles.CurrentRow.Cells["file"].Value.ToString();
            string uploaddate = dgv_DownFiles.CurrentRow.Cells["UpLoadDate"].Value.ToString();
            string filepath = dgv_DownFiles.CurrentRow.Cells["filepath"].Value.ToString();
            string upLoader = dgv_DownFiles.CurrentRow.Cells["username"].Value.ToString();
            int id = Convert.ToInt32(dgv_DownFiles.CurrentRow.Cells["id"].Value.ToString());
            string fileDesc = dgv_DownFiles.CurrentRow.Cells["FileDescription"].Value.ToString();
            DataGridViewRow dgvr = dgv_DownFiles.CurrentRow;

            // The dialog is modal, so the status update below waits until it closes; it also
            // receives the row itself.
            frm_FileDownLoad form = new frm_FileDownLoad(fileName, uploaddate, filepath, upLoader,fileDesc,dgvr);
            form.ShowDialog();
            form.Dispose();
            // Status 1 is written only after a download has run to its end.
            if (!form.IsSuccess)
            {
                return;
            }
            FileProxy.FileWebServices.FileServices fileWebServices = new FileProxy.FileWebServices.FileServices();
            fileWebServices.updateFileStatue(id, 1);
            fileWebServices.Dispose();
        }

        private void dgv_DownFiles_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Selects the whole row of the clicked cell so the double-click handler and the user
            // see the same row.
            dgv_DownFiles.CurrentRow.Selected = true;
        }
    }
}
