/*
 * Dialog that shows a stored file's details and downloads it to a folder the user picks. The
 * caller's values are kept in fields and shown by the Load handler. Choosing a folder fills the
 * shared FileDBClass with the folder, the file's stored path and its name, and only then enables
 * the download button. Downloading hands that FileDBClass and the grid row to frm_ProgressBar, and
 * its IsSuccess result is copied out for the caller.
 */
namespace FileCom
{
    using FileDBClass;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class frm_FileDownLoad : Common.FormEx
    {
        public frm_FileDownLoad()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// filepath is the file's stored location and is given to FileDBClass as FileFullName. The
        /// grid row is passed on unchanged to frm_ProgressBar.
        /// </summary>
        public frm_FileDownLoad(string file, string uploaddate, string filepath, string username, string FileDescription, DataGridViewRow dataGridViewRow)
        {
            this.InitializeComponent();
            this._file = file;
            this._uploaddate = uploaddate;
            this._filepath = filepath;
            this._username = username;
            this._FileDescription = FileDescription;
            this.DataGridRow = dataGridViewRow;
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
            this.saveFileDialog1 = new SaveFileDialog();
            this.btn_BrowseFile = new Button();
            this.btn_SaveFile = new Button();
            this.txt_SavePath = new TextBox();
            this.txt_FileName = new TextBox();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.lbl_FileNmae = new Label();
            this.lbl_UpLoador = new Label();
            this.lbl_UpLoadDate = new Label();
            this.lbl_SavePath = new Label();
            this.txt_UpLoador = new TextBox();
            this.txt_UpLoadDate = new TextBox();
            this.gb_file = new GroupBox();
            this.txtFileExtendName = new TextBox();
            this.lblExtendName = new Label();
            this.FileDescription = new TextBox();
            this.lbl_FileDescription = new Label();
            this.gb_file.SuspendLayout();
            base.SuspendLayout();
            this.btn_BrowseFile.Location = new System.Drawing.Point(385, 252);
            this.btn_BrowseFile.Name = "btn_BrowseFile";
            this.btn_BrowseFile.Size = new System.Drawing.Size(75, 23);
            this.btn_BrowseFile.TabIndex = 0;
            this.btn_BrowseFile.Text = "浏览";
            this.btn_BrowseFile.UseVisualStyleBackColor = true;
            this.btn_BrowseFile.Click += new EventHandler(this.btn_BrowseFile_Click);
            this.btn_SaveFile.Location = new System.Drawing.Point(466, 252);
            this.btn_SaveFile.Name = "btn_SaveFile";
            this.btn_SaveFile.Size = new System.Drawing.Size(75, 23);
            this.btn_SaveFile.TabIndex = 1;
            this.btn_SaveFile.Text = "下载文件";
            this.btn_SaveFile.UseVisualStyleBackColor = true;
            this.btn_SaveFile.Click += new EventHandler(this.btn_SaveFile_Click);
            this.txt_SavePath.Location = new System.Drawing.Point(99, 252);
            this.txt_SavePath.Name = "txt_SavePath";
            this.txt_SavePath.ReadOnly = true;
            this.txt_SavePath.Size = new System.Drawing.Size(280, 21);
            this.txt_SavePath.TabIndex = 2;
            this.txt_FileName.Location = new System.Drawing.Point(141, 41);
            this.txt_FileName.Name = "txt_FileName";
            this.txt_FileName.Size = new System.Drawing.Size(177, 21);
            this.txt_FileName.TabIndex = 4;
            this.lbl_FileNmae.AutoSize = true;
            this.lbl_FileNmae.Location = new System.Drawing.Point(29, 41);
            this.lbl_FileNmae.Name = "lbl_FileNmae";
            this.lbl_FileNmae.Size = new System.Drawing.Size(53, 12);
            this.lbl_FileNmae.TabIndex = 5;
            this.lbl_FileNmae.Text = "文件名：";
            this.lbl_UpLoador.AutoSize = true;
            this.lbl_UpLoador.Location = new System.Drawing.Point(29, 82);
            this.lbl_UpLoador.Name = "lbl_UpLoador";
            this.lbl_UpLoador.Size = new System.Drawing.Size(53, 12);
            this.lbl_UpLoador.TabIndex = 6;
            this.lbl_UpLoador.Text = "上传者：";
            this.lbl_UpLoadDate.AutoSize = true;
            this.lbl_UpLoadDate.Location = new System.Drawing.Point(29, 118);
            this.lbl_UpLoadDate.Name = "lbl_UpLoadDate";
            this.lbl_UpLoadDate.Size = new System.Drawing.Size(65, 12);
            this.lbl_UpLoadDate.TabIndex = 7;
            this.lbl_UpLoadDate.Text = "上传日期：";
            this.lbl_SavePath.AutoSize = true;
            this.lbl_SavePath.Location = new System.Drawing.Point(19, 255);
            this.lbl_SavePath.Name = "lbl_SavePath";
            this.lbl_SavePath.Size = new System.Drawing.Size(65, 12);
            this.lbl_SavePath.TabIndex = 8;
            this.lbl_SavePath.Text = "保存路径：";
            this.txt_UpLoador.Location = new System.Drawing.Point(141, 79);
            this.txt_UpLoador.Name = "txt_UpLoador";
            this.txt_UpLoador.ReadOnly = true;
            this.txt_UpLoador.Size = new System.Drawing.Size(352, 21);
            this.txt_UpLoador.TabIndex = 9;
            this.txt_UpLoadDate.Location = new System.Drawing.Point(141, 115);
            this.txt_UpLoadDate.Name = "txt_UpLoadDate";
            this.txt_UpLoadDate.ReadOnly = true;
            this.txt_UpLoadDate.Size = new System.Drawing.Size(352, 21);
            this.txt_UpLoadDate.TabIndex = 10;
            this.gb_file.Controls.Add(this.txtFileExtendName);
            this.gb_file.Controls.Add(this.lblExtendName);
            this.gb_file.Controls.Add(this.FileDescription);
            this.gb_file.Controls.Add(this.lbl_FileDescription);
            this.gb_file.Controls.Add(this.txt_UpLoadDate);
            this.gb_file.Controls.Add(this.txt_UpLoador);
            this.gb_file.Controls.Add(this.lbl_FileNmae);
            this.gb_file.Controls.Add(this.lbl_UpLoador);
            this.gb_file.Controls.Add(this.txt_FileName);
            this.gb_file.Controls.Add(this.lbl_UpLoadDate);
            this.gb_file.Location = new System.Drawing.Point(21, 22);
            this.gb_file.Name = "gb_file";
            this.gb_file.Size = new System.Drawing.Size(520, 211);
            this.gb_file.TabIndex = 11;
            this.gb_file.TabStop = false;
            this.gb_file.Text = "文件基本信息";
            this.txtFileExtendName.Location = new System.Drawing.Point(432, 40);
            this.txtFileExtendName.Name = "txtFileExtendName";
            this.txtFileExtendName.ReadOnly = true;
            this.txtFileExtendName.Size = new System.Drawing.Size(61, 21);
            this.txtFileExtendName.TabIndex = 14;
            this.lblExtendName.AutoSize = true;
            this.lblExtendName.Location = new System.Drawing.Point(349, 44);
            this.lblExtendName.Name = "lblExtendName";
            this.lblExtendName.Size = new System.Drawing.Size(77, 12);
            this.lblExtendName.TabIndex = 13;
            this.lblExtendName.Text = "文件扩展名：";
            this.FileDescription.Location = new System.Drawing.Point(141, 143);
            this.FileDescription.Multiline = true;
            this.FileDescription.Name = "FileDescription";
            this.FileDescription.ReadOnly = true;
            this.FileDescription.Size = new System.Drawing.Size(352, 53);
            this.FileDescription.TabIndex = 12;
            this.lbl_FileDescription.AutoSize = true;
            this.lbl_FileDescription.Location = new System.Drawing.Point(31, 157);
            this.lbl_FileDescription.Name = "lbl_FileDescription";
            this.lbl_FileDescription.Size = new System.Drawing.Size(65, 12);
            this.lbl_FileDescription.TabIndex = 11;
            this.lbl_FileDescription.Text = "文件描述：";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(566, 304);
            base.Controls.Add(this.gb_file);
            base.Controls.Add(this.lbl_SavePath);
            base.Controls.Add(this.txt_SavePath);
            base.Controls.Add(this.btn_SaveFile);
            base.Controls.Add(this.btn_BrowseFile);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frm_FileDownLoad";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "文件下载";
            base.Load += new EventHandler(this.frm_FileDownLoad_Load);
            this.gb_file.ResumeLayout(false);
            this.gb_file.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void btn_SaveFile_Click(object sender, EventArgs e)
        {
            if (this.txt_SavePath.Text == "")
            {
                MessageBox.Show("请选择文件存放路径");
            }
            else
            {
                // The target name is rebuilt from the editable name box plus the read-only
                // extension, so the user may rename the saved copy but not change its type.
                frm_ProgressBar bar = new frm_ProgressBar(this.txt_SavePath.Text, "下载", this.fileDBClass, this.txt_FileName.Text + "." + this.txtFileExtendName.Text, this.DataGridRow);
                bar.ShowDialog();
                // Read after the modal dialog has closed, so it reflects the finished run.
                this.IsSuccess = bar.IsSuccess;
            }
        }

        private void btn_BrowseFile_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // These settings must be in place before btn_SaveFile_Click passes fileDBClass on,
                // which is why the save button is enabled only here.
                this.fileDBClass.FileStorePathFromConfig = dialog.SelectedPath;
                this.fileDBClass.FileFullName = this._filepath;
                this.fileDBClass.FileName = this._file;
                this.txt_SavePath.Text = dialog.SelectedPath;
                this.btn_SaveFile.Enabled = true;
            }
        }

        /// <summary>
        /// True once a download has run to its end, so the caller records it only then.
        /// </summary>
        public bool IsSuccess { get; private set; }

        private void frm_FileDownLoad_Load(object sender, EventArgs e)
        {
            this.btn_SaveFile.Enabled = false;
            // The name is split at its last dot, so "report.v2.docx" shows "report.v2" as the name
            // and "docx" as the extension.
            this.txt_FileName.Text = this._file.Substring(0, this._file.LastIndexOf('.'));
            this.txt_UpLoadDate.Text = this._uploaddate;
            this.txt_UpLoador.Text = this._username;
            this.FileDescription.Text = this._FileDescription;
            this.txtFileExtendName.Text = this._file.Substring(this._file.LastIndexOf('.') + 1);
        }

        private IContainer components = null;
        private SaveFileDialog saveFileDialog1;
        private Button btn_BrowseFile;
        private Button btn_SaveFile;
        private TextBox txt_SavePath;
        private TextBox txt_FileName;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label lbl_FileNmae;
        private Label lbl_UpLoador;
        private Label lbl_UpLoadDate;
        private Label lbl_SavePath;
        private TextBox txt_UpLoador;
        private TextBox txt_UpLoadDate;
        private FileDBClass fileDBClass = new FileDBClass();
        private GroupBox gb_file;
        private TextBox FileDescription;
        private Label lbl_FileDescription;
        private TextBox txtFileExtendName;
        private Label lblExtendName;
        private string _file;
        private string _uploaddate;
        private string _filepath;
        private string _username;
        private string _FileDescription;
        private DataGridViewRow DataGridRow;
    }
}
