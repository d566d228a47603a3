/*
 * Dialog that either adds a new file type or renames an existing one through the FileServices web
 * service. The constructor used decides which call is made: the parameterless one sets add mode,
 * while the other stores the type's name and ID for editing. The Load handler then copies the
 * stored name into the text box.
 */
namespace FileCom
{
    using FileProxy.FileWebServices;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class frm_AddFileType : Common.FormEx
    {
        public frm_AddFileType()
        {
            this.InitializeComponent();
            this._isSaveOrUpdate = true;
        }

        /// <summary>
        /// Edit mode, where FileTypeID is the key later passed to updateFileType.
        /// </summary>
        public frm_AddFileType(string FileType, int FileTypeID)
        {
            this.InitializeComponent();
            this._FileType = FileType;
            this._FileTypeID = FileTypeID;
            this._isSaveOrUpdate = false;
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
            this.txt_FileType = new TextBox();
            this.lbl_Filetype = new Label();
            this.btn_OK = new Button();
            this.btn_Exit = new Button();
            base.SuspendLayout();
            this.txt_FileType.Location = new System.Drawing.Point(128, 33);
            this.txt_FileType.Name = "txt_FileType";
            this.txt_FileType.Size = new System.Drawing.Size(367, 21);
            this.txt_FileType.TabIndex = 0;
            this.lbl_Filetype.AutoSize = true;
            this.lbl_Filetype.Location = new System.Drawing.Point(33, 36);
            this.lbl_Filetype.Name = "lbl_Filetype";
            this.lbl_Filetype.Size = new System.Drawing.Size(65, 12);
            this.lbl_Filetype.TabIndex = 1;
            this.lbl_Filetype.Text = "文件类型：";
            this.btn_OK.Location = new System.Drawing.Point(301, 84);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "保存";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Exit.Location = new System.Drawing.Point(420, 84);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(75, 23);
            this.btn_Exit.TabIndex = 3;
            this.btn_Exit.Text = "关闭";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new EventHandler(this.btn_Exit_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(535, 141);
            base.Controls.Add(this.btn_Exit);
            base.Controls.Add(this.btn_OK);
            base.Controls.Add(this.lbl_Filetype);
            base.Controls.Add(this.txt_FileType);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frm_AddFileType";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "增加文件类型";
            base.Load += new EventHandler(this.frm_AddFileType_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Sends the text box contents unchanged. In add mode the ID field stays 0 and is not used.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            FileServices service = new FileServices();
            string fileType = this.txt_FileType.Text;
            if (this._isSaveOrUpdate)
            {
                service.saveFileType(fileType);
            }
            else
            {
                service.updateFileType(this._FileTypeID, fileType);
            }
            service.Dispose();
            MessageBox.Show("保存成功！");
            base.Close();
        }

        private void frm_AddFileType_Load(object sender, EventArgs e)
        {
            this.txt_FileType.Text = this._FileType;
        }

        private IContainer components = null;
        private string _FileType = "";
        private int _FileTypeID = 0;
        private bool _isSaveOrUpdate = true;
        private TextBox txt_FileType;
        private Label lbl_Filetype;
        private Button btn_OK;
        private Button btn_Exit;
    }
}
