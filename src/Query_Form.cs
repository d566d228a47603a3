/*
 * A modal query dialog that collects a search text and an exact-or-fuzzy flag. The bool
 * constructor only picks which prompt the label shows. The caller reads StrQueryContent and
 * IsExact after ShowDialog returns OK. Only the OK handler sets OK; the exit button closes with
 * Cancel and leaves both properties at their previous values.
 */
using System;
using System.Windows.Forms;

namespace FileCom
{
    public class Query_Form : Form
    {
        /// <summary>
        /// Backing fields for the two public properties; they stay null and false until OK
        /// succeeds.
        /// </summary>
        string strQueryContent;
        bool isExact;
        private System.Windows.Forms.TextBox txt_QueryContent;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Button btn_Out;
        private System.Windows.Forms.CheckBox chk_QueryType;
        private System.Windows.Forms.Label lbl_Query;
        private System.ComponentModel.IContainer components = null;

        public Query_Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True shows the file-type prompt and false the file-name prompt; the parameterless
        /// constructor keeps the file-name prompt set in InitializeComponent.
        /// </summary>
        public Query_Form(bool IsFileType)
        {
            InitializeComponent();
            if (IsFileType)
            {
                this.lblFileName.Text = "请输入文件类型名称：";
            }
            else
            {
                this.lblFileName.Text = "请输入文件名称：";
            }
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // The blank check uses the trimmed text, but the stored query is the raw text, so "
            // abc " passes and is stored as "  abc " with its spaces.
            if (this.txt_QueryContent.Text.Trim() == "")
            {
                MessageBox.Show("请输入查询条件！");
                return;
            }
            else
            {
                this.IsExact = this.chk_QueryType.Checked;
                this.StrQueryContent = txt_QueryContent.Text;
                // Only a filled-in query answers OK; an empty one leaves the dialog open.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        public string StrQueryContent
        {
            get { return strQueryContent; }
            set { strQueryContent = value; }
        }

        public bool IsExact
        {
            get { return isExact; }
            set { isExact = value; }
        }

        /// <summary>
        /// btn_Out carries DialogResult.Cancel, so closing here makes ShowDialog return Cancel and
        /// the caller should ignore the properties.
        /// </summary>
        private void btn_Out_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_QueryContent = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Out = new System.Windows.Forms.Button();
            this.chk_QueryType = new System.Windows.Forms.CheckBox();
            this.lbl_Query = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txt_QueryContent
            // 
            this.txt_QueryContent.Location = new System.Drawing.Point(145, 12);
            this.txt_QueryContent.Name = "txt_QueryContent";
            this.txt_QueryContent.Size = new System.Drawing.Size(170, 21);
            this.txt_QueryContent.TabIndex = 0;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(12, 15);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(101, 12);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "请输入文件名称：";
            // 
            // btn_Ok
            // 
            this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Ok.Location = new System.Drawing.Point(12, 72);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 2;
            this.btn_Ok.Text = "查 询";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Out
            // 
            this.btn_Out.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Out.Location = new System.Drawing.Point(240, 72);
            this.btn_Out.Name = "btn_Out";
            this.btn_Out.Size = new System.Drawing.Size(75, 23);
            this.btn_Out.TabIndex = 3;
            this.btn_Out.Text = "退 出";
            this.btn_Out.UseVisualStyleBackColor = true;
            this.btn_Out.Click += new System.EventHandler(this.btn_Out_Click);
            // 
            // chk_QueryType
            // 
            this.chk_QueryType.AutoSize = true;
            this.chk_QueryType.Location = new System.Drawing.Point(145, 50);
            this.chk_QueryType.Name = "chk_QueryType";
            this.chk_QueryType.Size = new System.Drawing.Size(180, 16);
            this.chk_QueryType.TabIndex = 4;
            this.chk_QueryType.Text = "(选中为精准，不选中为模糊)";
            this.chk_QueryType.UseVisualStyleBackColor = true;
            // 
            // lbl_Query
            // 
            this.lbl_Query.AutoSize = true;
            this.lbl_Query.Location = new System.Drawing.Point(12, 50);
            this.lbl_Query.Name = "lbl_Query";
            this.lbl_Query.Size = new System.Drawing.Size(131, 12);
            this.lbl_Query.TabIndex = 5;
            this.lbl_Query.Text = "查询类型(模糊/精准)：";
            // 
            // Query_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 107);
            this.Controls.Add(this.lbl_Query);
            this.Controls.Add(this.chk_QueryType);
            this.Controls.Add(this.btn_Out);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.txt_QueryContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Query_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "查询对话框";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }

}
