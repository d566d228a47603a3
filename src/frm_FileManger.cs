/*
 * Shows the files returned by getAllFiles in a grid and lets the user delete one, list deleted
 * files, reload the list or filter it by file name. Every action enters through
 * toolBar1_ButtonClick, which branches on the clicked button's Tag. Each server action creates a
 * FileServices proxy, calls it and disposes it before binding the returned table. Search works on
 * the DataSet kept in refresh, so it needs an earlier refresh click. Clicking a cell selects its
 * row, which the delete branch checks for.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Common;
using FileProxy;

namespace FileCom
{
    public class frm_FileManger : FormEx
    {
        /// <summary>
        /// Holds only the proxy of the latest action; each branch creates a new one and disposes it
        /// right after its calls.
        /// </summary>
        private FileProxy.FileWebServices.FileServices fileWebServices;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton tbbtn_Del;
        private System.Windows.Forms.ToolBarButton tbbtn_delrefresh;
        private System.Windows.Forms.ToolBarButton tbbtn_refresh;
        private System.Windows.Forms.DataGridView dgv_files;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridViewTextBoxColumn file;
        private System.Windows.Forms.DataGridViewTextBoxColumn filetype;
        private System.Windows.Forms.DataGridViewTextBoxColumn Receiver;
        private System.Windows.Forms.DataGridViewTextBoxColumn DownLoader;
        private System.Windows.Forms.DataGridViewTextBoxColumn username;
        private System.Windows.Forms.DataGridViewTextBoxColumn uploaddate;
        private System.Windows.Forms.DataGridViewTextBoxColumn statue;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn filepath;
        /// <summary>
        /// Starts with no tables, so search refuses to run until refresh stores the DataSet from
        /// getAllFiles here; delete and delrefresh bind other DataSets and leave it unchanged, so
        /// search keeps filtering the last refreshed data.
        /// </summary>
        private System.Data.DataSet refresh = new DataSet();
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frm_FileManger()
        {            
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        /// <summary>
        /// 工具条按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Tags are set in InitializeComponent: del, delrefresh, refresh and search; an
            // unmatched tag goes straight to the row selection at the end.
            switch (e.Button.Tag.ToString())
            {
                case "del":
                    // SelectedRows only gates the branch; the values below come from CurrentRow.
                    if (dgv_files.SelectedRows.Count == 0)
                    {
                        MessageBox.Show("请选择要删除的文件！");
                    }
                    else
                    {
                        // id and filepath are read from hidden columns, so the bound table must
                        // supply both.
                        int id = Convert.ToInt32(dgv_files.CurrentRow.Cells["id"].Value.ToString());
                        string fileName = dgv_files.CurrentRow.Cells["file"].Value.ToString();
                        string filepath = dgv_files.CurrentRow.Cells["filepath"].Value.ToString();

                        if (MessageBox.Show("确定要删除“" + fileName + "”文件吗？", "提示",
                            MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            fileWebServices = new FileProxy.FileWebServices.FileServices();
                            // The status is set to 2 before the server-side file record is
                            // removed, which happens only when a row was updated, and only then is
                            // the list reloaded.
                            int count = fileWebServices.updateFileStatue(id, 2);

                            if (count > 0)
                                fileWebServices.DelUpLoadedPhicalFileRecord(filepath);

                            // The list is reloaded whether or not the update changed a row, so the
                            // grid shows the server's current list either way.
                            DataSet ds = fileWebServices.getAllFiles();
                            fileWebServices.Dispose();

                            // Returning here skips both the result message and the final row
                            // selection.
                            if (ds == null || ds.Tables.Count < 1) return;

                            dgv_files.DataSource = ds.Tables[0];

                            MessageBox.Show(count > 0 ? "删除成功" : "删除失败");
                        }
                    }
                    break;  
                case "delrefresh":
                    fileWebServices = new FileProxy.FileWebServices.FileServices();
                    // The deleted-file list is bound directly and is not stored in refresh.
                    DataSet ds2 = fileWebServices.getAllDelFiles();
                    fileWebServices.Dispose();

                    if (ds2 == null || ds2.Tables.Count < 1) return;

                    dgv_files.DataSource = ds2.Tables[0];

                    break;
                case "refresh":
                    fileWebServices = new FileProxy.FileWebServices.FileServices();
                    refresh = fileWebServices.getAllFiles();
                    fileWebServices.Dispose();

                    if (refresh == null || refresh.Tables.Count < 1) return;

                    dgv_files.DataSource = refresh.Tables[0];

                    break;
                case "search":
                    // Both tests are needed: the grid may show rows from delete or delrefresh
                    // while refresh still has no table.
                    if (dgv_files.Rows.Count < 1 || refresh.Tables.Count == 0)
                    {
                        MessageBox.Show("无记录，请尝试点击刷新按钮，以获取数据！");
                        return;
                        
                    }
                    // DefaultView belongs to the table, so its RowFilter stays in force until the
                    // next search replaces it or refresh loads a new DataSet.
                    DataView myView = refresh.Tables[0].DefaultView;
                    Query_Form query = new Query_Form(false);
                    if (query.ShowDialog() == DialogResult.OK)
                    {
                        string content = query.StrQueryContent;
                        bool isExact = query.IsExact;
                        // Doubling single quotes keeps the name inside the filter's string
                        // literal, so O'Brien becomes 'O''Brien'; a null entry becomes an empty
                        // string.
                        string safeContent = (content ?? string.Empty).Replace("'", "''");
                        // When IsExact is true the name must match exactly; otherwise a
                        // contains-match is used.
                        if(isExact)
                        {
                            myView.RowFilter = "[file] = '" + safeContent + "'";
                        }
                        else
                        {
                            // In a LIKE pattern * and % are wildcards and brackets escape, so each
                            // of these four characters is wrapped in brackets to match literally:
                            // a%b becomes a[%]b.
                            StringBuilder likeContent = new StringBuilder();
                            foreach (char ch in safeContent)
                            {
                                if (ch == '[' || ch == ']' || ch == '*' || ch == '%')
                                    likeContent.Append('[').Append(ch).Append(']');
                                else
                                    likeContent.Append(ch);
                            }
                            // The surrounding % signs make a contains-match, giving [file] like
                            // '%a[%]b%' for the input a%b.
                            myView.RowFilter = "[file] like '%" + likeContent.ToString() + "%'";
                        }
                        dgv_files.DataSource = myView;
                    }
                    break;
            }

            // Runs after every branch that did not return, so a row of the newly bound data is
            // highlighted.
            if (dgv_files.Rows.Count > 0)
            {
                dgv_files.CurrentRow.Selected = true;
            }
        }

        
        /// <summary>
        /// 根据文件路径删除文件
        /// </summary>
        /// <param name="filepath">文件路径</param>
        private void DeletePhysics(string filepath)
        {
            // Deletes the file at filepath on the local file system when it exists and otherwise
            // only reports that it is missing.
            if (System.IO.File.Exists(filepath))
            {
                System.IO.File.Delete(filepath);
            }
            else
            {
                MessageBox.Show("您要删除的文件不存在,请确认!");
            }
        }

        private void dgv_files_CellMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // Clicking any cell selects the whole row, because "del" requires at least one
            // selected row. CurrentRow is null when the grid has no rows.
            if (dgv_files.CurrentRow != null)
            {
                dgv_files.CurrentRow.Selected = true;
            }
        }




        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns imageList1, created with it in InitializeComponent, so it is
            // released here along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frm_FileManger));
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbbtn_Del = new System.Windows.Forms.ToolBarButton();
            this.tbbtn_delrefresh = new System.Windows.Forms.ToolBarButton();
            this.tbbtn_refresh = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv_files = new System.Windows.Forms.DataGridView();
            this.file = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filetype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Receiver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DownLoader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.username = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uploaddate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filepath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_files)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbtn_Del,
            this.tbbtn_delrefresh,
            this.tbbtn_refresh,
            this.toolBarButton1});
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(812, 57);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbbtn_Del
            // 
            this.tbbtn_Del.ImageIndex = 0;
            this.tbbtn_Del.Name = "tbbtn_Del";
            this.tbbtn_Del.Tag = "del";
            this.tbbtn_Del.Text = "删除";
            // 
            // tbbtn_delrefresh
            // 
            this.tbbtn_delrefresh.ImageIndex = 1;
            this.tbbtn_delrefresh.Name = "tbbtn_delrefresh";
            this.tbbtn_delrefresh.Tag = "delrefresh";
            this.tbbtn_delrefresh.Text = "已删除文件";
            // 
            // tbbtn_refresh
            // 
            this.tbbtn_refresh.ImageIndex = 2;
            this.tbbtn_refresh.Name = "tbbtn_refresh";
            this.tbbtn_refresh.Tag = "refresh";
            this.tbbtn_refresh.Text = "刷新";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "删除(大).png");
            this.imageList1.Images.SetKeyName(1, "已删除公司.png");
            this.imageList1.Images.SetKeyName(2, "Refresh.png");
            this.imageList1.Images.SetKeyName(3, "EXPLORER.bmp");
            // 
            // dgv_files
            // 
            this.dgv_files.AllowUserToAddRows = false;
            this.dgv_files.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_files.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_files.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.file,
            this.filetype,
            this.Receiver,
            this.DownLoader,
            this.username,
            this.uploaddate,
            this.statue,
            this.id,
            this.filepath});
            this.dgv_files.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_files.Location = new System.Drawing.Point(0, 57);
            this.dgv_files.Name = "dgv_files";
            this.dgv_files.RowTemplate.Height = 23;
            this.dgv_files.Size = new System.Drawing.Size(812, 370);
            this.dgv_files.TabIndex = 1;
            this.dgv_files.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_files_CellMouseClick);
            // 
            // file
            // 
            this.file.DataPropertyName = "file";
            this.file.HeaderText = "文件名称";
            this.file.Name = "file";
            // 
            // filetype
            // 
            this.filetype.DataPropertyName = "filetype";
            this.filetype.HeaderText = "文件类型";
            this.filetype.Name = "filetype";
            // 
            // Receiver
            // 
            this.Receiver.DataPropertyName = "receivers";
            this.Receiver.HeaderText = "接收人";
            this.Receiver.Name = "Receiver";
            // 
            // DownLoader
            // 
            this.DownLoader.DataPropertyName = "downLoaders";
            this.DownLoader.HeaderText = "下载人";
            this.DownLoader.Name = "DownLoader";
            // 
            // username
            // 
            this.username.DataPropertyName = "username";
            this.username.HeaderText = "上传人";
            this.username.Name = "username";
            // 
            // uploaddate
            // 
            this.uploaddate.DataPropertyName = "uploaddate";
            this.uploaddate.HeaderText = "上传日期";
            this.uploaddate.Name = "uploaddate";
            // 
            // statue
            // 
            this.statue.DataPropertyName = "statue";
            this.statue.HeaderText = "状态";
            this.statue.Name = "statue";
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // filepath
            // 
            this.filepath.DataPropertyName = "filepath";
            this.filepath.HeaderText = "filepath";
            this.filepath.Name = "filepath";
            this.filepath.Visible = false;
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.ImageIndex = 3;
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Tag = "search";
            this.toolBarButton1.Text = "查询";
            // 
            // frm_FileManger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 427);
            this.Controls.Add(this.dgv_files);
            this.Controls.Add(this.toolBar1);
            this.Name = "frm_FileManger";
            this.Text = "frm_FileManager";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_files)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
