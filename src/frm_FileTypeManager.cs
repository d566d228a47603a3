/*
 * Lists file types in a grid and lets a toolbar add, edit, delete, refresh and search them through
 * the FileServices web service. Each toolbar button's Tag selects a branch. Add, edit and delete
 * reload the grid from the service afterwards, but only refresh also stores a copy in ds.
 * Searching filters that stored copy, so it needs a refresh first and reflects the data as of the
 * last refresh.
 */
namespace FileCom
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

        public class frm_FileTypeManager : Common.FormEx
    {
        private IContainer components = null;
        private DataGridViewTextBoxColumn filetype;
        private DataGridViewTextBoxColumn id;
        private ImageList imageList1;
        /// <summary>
        /// Snapshot used by the search button. It starts with no tables and is filled only by the
        /// refresh branch.
        /// </summary>
        private DataSet ds = new DataSet();
        private DataGridView dgv_FileTypes;
        private ToolBar tb_FileType;
        private ToolBarButton toolBarButton1;
        private ToolBarButton toolBarButton2;
        private ToolBarButton toolBarButton3;
        private ToolBarButton toolBarButton4;
        private ToolBarButton toolBarButton5;

        public frm_FileTypeManager()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// In the grid's default selection mode a cell click selects only the cell, leaving
        /// SelectedRows empty. Selecting the whole row here lets the edit and delete checks see the
        /// click.
        /// </summary>
        private void dgv_FileTypes_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dgv_FileTypes.CurrentRow != null)
            {
                this.dgv_FileTypes.CurrentRow.Selected = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileCom.frm_FileTypeManager));
            this.tb_FileType = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv_FileTypes = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filetype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FileTypes)).BeginInit();
            this.SuspendLayout();
            // 
            // tb_FileType
            // 
            this.tb_FileType.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this.toolBarButton2,
            this.toolBarButton3,
            this.toolBarButton4,
            this.toolBarButton5});
            this.tb_FileType.DropDownArrows = true;
            this.tb_FileType.ImageList = this.imageList1;
            this.tb_FileType.Location = new System.Drawing.Point(0, 0);
            this.tb_FileType.Name = "tb_FileType";
            this.tb_FileType.ShowToolTips = true;
            this.tb_FileType.Size = new System.Drawing.Size(661, 41);
            this.tb_FileType.TabIndex = 0;
            this.tb_FileType.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tb_FileType_ButtonClick);
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.ImageIndex = 1;
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Tag = "1";
            this.toolBarButton1.Text = "新增";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.ImageIndex = 4;
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Tag = "2";
            this.toolBarButton2.Text = "编辑";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.ImageIndex = 3;
            this.toolBarButton3.Name = "toolBarButton3";
            this.toolBarButton3.Tag = "3";
            this.toolBarButton3.Text = "删除";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.ImageIndex = 2;
            this.toolBarButton4.Name = "toolBarButton4";
            this.toolBarButton4.Tag = "4";
            this.toolBarButton4.Text = "刷新";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "OPEN.BMP");
            this.imageList1.Images.SetKeyName(1, "NEW.BMP");
            this.imageList1.Images.SetKeyName(2, "PAINT.BMP");
            this.imageList1.Images.SetKeyName(3, "delete.ICO");
            this.imageList1.Images.SetKeyName(4, "edit1.ico");
            this.imageList1.Images.SetKeyName(5, "refresh.bmp");
            // 
            // dgv_FileTypes
            // 
            this.dgv_FileTypes.AllowUserToAddRows = false;
            this.dgv_FileTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_FileTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.filetype});
            this.dgv_FileTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_FileTypes.Location = new System.Drawing.Point(0, 41);
            this.dgv_FileTypes.Name = "dgv_FileTypes";
            this.dgv_FileTypes.ReadOnly = true;
            this.dgv_FileTypes.RowTemplate.Height = 23;
            this.dgv_FileTypes.Size = new System.Drawing.Size(661, 304);
            this.dgv_FileTypes.TabIndex = 1;
            this.dgv_FileTypes.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_FileTypes_CellMouseClick);
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "类型编号";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            // 
            // filetype
            // 
            this.filetype.DataPropertyName = "filetype";
            this.filetype.HeaderText = "文件类型";
            this.filetype.Name = "filetype";
            this.filetype.ReadOnly = true;
            this.filetype.Width = 200;
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.ImageIndex = 5;
            this.toolBarButton5.Name = "toolBarButton5";
            this.toolBarButton5.Tag = "5";
            this.toolBarButton5.Text = "查询";
            // 
            // frm_FileTypeManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 345);
            this.Controls.Add(this.dgv_FileTypes);
            this.Controls.Add(this.tb_FileType);
            this.Name = "frm_FileTypeManager";
            this.Text = "frm_FileTypeManager";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FileTypes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void tb_FileType_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            string FileType = "";
            int FileTypeID = 0;
            switch (e.Button.Tag.ToString())
            {
                case "1":
                    using (frm_AddFileType frmAdd = new frm_AddFileType())
                    {
                        frmAdd.ShowDialog();
                    }
                    using (FileProxy.FileWebServices.FileServices fileservices = new FileProxy.FileWebServices.FileServices())
                    {
                        // The grid reloads whether or not the dialog saved anything.
                        this.dgv_FileTypes.DataSource = fileservices.getAllFileType().Tables[0];
                    }
                    break;

                case "2":
                    if (this.dgv_FileTypes.SelectedRows.Count == 0)
                    {
                        MessageBox.Show("请选择要编辑的文件类型！");
                        break;
                    }
                    // Cells 0 and 1 are the id and filetype columns, in the order they were added
                    // in InitializeComponent.
                    FileType = dgv_FileTypes.CurrentRow.Cells[1].Value.ToString();
                    FileTypeID = Convert.ToInt32(dgv_FileTypes.CurrentRow.Cells[0].Value.ToString());
                    using (frm_AddFileType frmEdit = new frm_AddFileType(FileType, FileTypeID))
                    {
                        frmEdit.ShowDialog();
                    }
                    using (FileProxy.FileWebServices.FileServices fileservices = new FileProxy.FileWebServices.FileServices())
                    {
                        this.dgv_FileTypes.DataSource = fileservices.getAllFileType().Tables[0];
                    }
                    break;

                case "3":
                    if (this.dgv_FileTypes.SelectedRows.Count == 0)
                    {
                        MessageBox.Show("请选择要删除的文件！");
                    }
                    else
                    {
                        FileTypeID = Convert.ToInt32(this.dgv_FileTypes.CurrentRow.Cells[0].Value.ToString());
                        FileType = this.dgv_FileTypes.CurrentRow.Cells[1].Value.ToString();
                        if (MessageBox.Show("确定要删除“" + FileType + "”文件类型吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            using (FileProxy.FileWebServices.FileServices fileservices = new FileProxy.FileWebServices.FileServices())
                            {
                                // A count above 0 is taken as success. The grid is reloaded before
                                // the message either way.
                                int count = fileservices.deleteFileType(FileTypeID);
                                this.dgv_FileTypes.DataSource = fileservices.getAllFileType().Tables[0];
                                MessageBox.Show(count > 0 ? "删除成功" : "删除失败");
                            }
                        }
                    }
                    break;

                case "4":
                    using (FileProxy.FileWebServices.FileServices fileservices = new FileProxy.FileWebServices.FileServices())
                    {
                        this.dgv_FileTypes.DataSource = fileservices.getAllFileType().Tables[0];
                        // A second call fills ds, the copy the search branch filters. The grid
                        // keeps the first result until a search replaces it.
                        ds = fileservices.getAllFileType();
                    }
                    break;

                case "5":
                    if (this.dgv_FileTypes.Rows.Count < 1 || this.ds.Tables.Count == 0)
                    {
                        MessageBox.Show("无记录，请尝试点击刷新按钮，以获取数据！");
                        return;
                    }
                    DataView dv = ds.Tables[0].DefaultView;
                    Query_Form query_Form = new Query_Form(true);
                    if (query_Form.ShowDialog() == DialogResult.OK)
                    {
                        string tmp_queryContent = query_Form.StrQueryContent;
                        if (tmp_queryContent != null)
                        {
                            // Doubling single quotes keeps the text inside the filter's string
                            // literal, so it's becomes it''s.
                            tmp_queryContent = tmp_queryContent.Replace("'", "''");
                        }
                        // Exact search yields filetype = 'pdf'. Otherwise the text is escaped and
                        // wrapped in % wildcards, so "50%" becomes filetype like '%50[%]%' and
                        // matches any type containing 50%.
                        if (query_Form.IsExact)
                        {
                            dv.RowFilter = "filetype = '" + tmp_queryContent + "'";
                        }
                        else
                        {
                            // [ ] * and % are wrapped in brackets, so LIKE takes them literally.
                            dv.RowFilter = "filetype like '%" + Regex.Replace(tmp_queryContent, @"[\[\]*%]", "[$0]") + "%'";
                        }
                        // The grid now shows the filtered view of ds. A refresh, add, edit or
                        // delete puts the full service table back.
                        this.dgv_FileTypes.DataSource = dv;
                    }
                    break;
            }
            // Runs after every branch except an empty search, which returns early. It highlights
            // the current row so the selection checks used by edit and delete succeed without a
            // further click.
            if (this.dgv_FileTypes.Rows.Count > 0)
            {
                this.dgv_FileTypes.CurrentRow.Selected = true;
            }
        }
    }
}
