/*
 * Uploads a local file and records who may receive it. Browsing fills the shared fileDBClass with
 * a timestamped server name and the file's size, and the progress dialog uses that object for the
 * transfer. After a successful transfer, saveFileInfo stores the file record and sets filename.
 * The saveFileRole overloads then look the file up by that name, so saveFileInfo must run first.
 * Per-recipient saves pass their target through ReceiverType and ReceiverID, which the upload loop
 * sets before each call. Role and user picks are held in two hash tables that mirror the
 * right-hand list boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;

using Common;
using FileProxy.FileWebServices;


namespace FileCom
{
    /// <summary>
    /// 进行文件的上传
    /// </summary>
    public class frm_FileUpLoad : Common.FormEx
    {
        #region========全局变量定义区域=========

        //文件操作类，定义全局变量一是为了在不同的方法中使用，二是避免占用过多的资源
        FileDBClass.FileDBClass fileDBClass = new FileDBClass.FileDBClass();
        /// <summary>
        /// Local file name without directory. saveFileInfo sets it, and both saveFileRole overloads
        /// use it to fetch the file id. It is empty before the first save.
        /// </summary>
        string filename = "";
        /// <summary>
        /// Maps a user's display text to its userid, and roleHashTable does the same for roles.
        /// Keying by text blocks duplicates, and the remove handlers delete by the same text.
        /// </summary>
        Hashtable userHashTable = new Hashtable();
        Hashtable roleHashTable = new Hashtable();
        //接受对象的类型，1为角色，2为用户
        int ReceiverType;//获取类型
        /// <summary>
        /// ReceiverID and ReceiverType act as the arguments of the parameterless saveFileRole. Type
        /// 2 means a user and type 1 means a role.
        /// </summary>
        int ReceiverID;//获取用户ID或角色ID
        #endregion

        //上传文件绝对路径
        string UpLoadFileName="";

        public frm_FileUpLoad()
        {
            InitializeComponent();            
        }

        //选择文件
        private void btn_BrowseFile_Click(object sender, EventArgs e)
        {
            // On cancel nothing changes, so any earlier pick stays in txt_FilePath and
            // fileDBClass.
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txt_FilePath.Text = dlg.FileName;
                FileInfo fileinfo = new FileInfo(txt_FilePath.Text);
                fileDBClass.FileFullName = fileinfo.FullName;
                // The stored name is a 17-digit stamp from year to milliseconds plus the original
                // extension, so picking a .docx file yields "<stamp>.docx". This lets two files
                // with the same name coexist on the server.
                fileDBClass.FileName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + fileinfo.Extension;
                fileDBClass.FileLength = fileinfo.Length;
                // The read length starts at the whole file size.
                fileDBClass.FileReadLength = fileDBClass.FileLength;
                // FileStorePathFromConfig is given the local full path here, not a configured
                // directory.
                fileDBClass.FileStorePathFromConfig = fileDBClass.FileFullName;
                UpLoadFileName = fileinfo.Name;
                fileDBClass.UpLoadDate = DateTime.Now;
            }
            // The dialog is disposed on both OK and cancel.
            dlg.Dispose();
        }

        string getDateTimeNow()
        {
            string year = System.DateTime.Now.Year.ToString();
            string month = System.DateTime.Now.Month.ToString();
            string day = System.DateTime.Now.Day.ToString();
            string hour = System.DateTime.Now.Hour.ToString();
            string min = System.DateTime.Now.Minute.ToString();
            string sec = System.DateTime.Now.Second.ToString();
            string msec = System.DateTime.Now.Millisecond.ToString();
            return year + month + day + hour + min + sec + msec;
        }

        //上传文件
        private void btn_UpLoad_Click(object sender, EventArgs e)
        {
            // The branch compares the combo's displayed text. After data binding this is the
            // filetype column, so only a type shown as "共享文件" skips the recipient rules and is
            // recorded as shared.
            if (this.cbo_FileType.Text.Trim() != "共享文件")
            {
                if (this.cbo_FileType.Text.Trim() == "")
                {
                    MessageBox.Show("请选择文件类型！");
                }
                else if (this.txt_FilePath.Text.Trim() == "")
                {
                    MessageBox.Show("请选择要上传的文件！");
                }
                else
                {

                    // A non-shared upload needs at least one user or role before any transfer
                    // starts.
                    if (userHashTable.Count == 0 && roleHashTable.Count == 0)
                        MessageBox.Show("您还没有选择接受对象!");
                    else
                    {
                        // The progress dialog receives the local path, the mode text "上传" and the
                        // fileDBClass filled by browsing.
                        frm_ProgressBar progressbar = new frm_ProgressBar(txt_FilePath.Text, "上传", fileDBClass);
                        progressbar.ShowDialog();
                        // A failed upload has been reported and is not recorded.
                        if (!progressbar.IsSuccess) return;
                        // This must precede the relation saves because it sets filename, which
                        // saveFileRole uses to look up the id.
                        saveFileInfo();

                        //保存用户关系
                        if (userHashTable.Count != 0)
                        {
                            foreach (DictionaryEntry de in userHashTable)
                            {
                                // Each entry triggers one saveFileRole call with its own service
                                // instance and id lookup. For example, two users and one role give
                                // three calls: two with type 2 and one with type 1.
                                ReceiverType = 2;
                                // The value is the SelectedValue captured when the entry was
                                // added, so for users it comes from the userid column.
                                ReceiverID = Convert.ToInt32(de.Value);
                                saveFileRole();
                            }
                        }
                        //保存角色关系
                        if (roleHashTable.Count != 0)
                        {
                            foreach (DictionaryEntry de in roleHashTable)
                            {
                                // Roles are saved after users, with type 1 and the roleid captured
                                // when the role was added.
                                ReceiverType = 1;
                                ReceiverID = Convert.ToInt32(de.Value);
                                saveFileRole();
                            }
                        }
                    }
                }
            }

            else
            {
                if (this.txt_FilePath.Text.Trim() == "")
                {
                    MessageBox.Show("请选择要上传的文件！");
                }
                else
                {
                    // A shared upload skips the recipient check, but the transfer and the record
                    // save happen in the same order.
                    frm_ProgressBar progressbar = new frm_ProgressBar(txt_FilePath.Text, "上传", fileDBClass);
                    progressbar.ShowDialog();
                    if (!progressbar.IsSuccess) return;
                    saveFileInfo();
                    // The true argument selects the overload that calls SaveSharedFileRole once
                    // instead of writing per-recipient rows.
                    saveFileRole(true);
                }
            }
        }

        /// <summary>
        /// Looks up the file id by filename, calls SaveSharedFileRole for it, disposes the service
        /// and returns the service's result.
        /// </summary>
        private int saveFileRole(bool IsSharedFile)
        {
            FileServices FileManage = new FileServices();
            int fileid= FileManage.getFileID(filename);
            int IsSave = FileManage.SaveSharedFileRole(fileid);
            FileManage.Dispose();
            return IsSave;
        }

        //保存文件角色关系
        private int saveFileRole()
        {
            // Writes one relation from the current ReceiverID and ReceiverType. The caller must
            // set both fields before each call.
            FileServices FileManage = new FileServices();
            int fileid = FileManage.getFileID(filename);
            int IsSave = FileManage.saveFileRole(fileid, ReceiverID, ReceiverType);
            FileManage.Dispose();
            return IsSave;
        }

        //保存上传文件信息
        private int saveFileInfo()
        {
            // Builds a new proxy record, separate from the fileDBClass field; only the generated
            // FileName is taken from that field.
            FileProxy.FileWebServices.FileDBClass FileInfo = new FileProxy.FileWebServices.FileDBClass();
            //保存在服务器上的绝对路径
            FileServices FileManage = new FileServices();
            string filepath = FileManage.GetSaveFilePath();
            // The server path joins the service's save directory and the stamped name. If
            // GetSaveFilePath returns "X" and the stamp name is "S.txt", FileFullName becomes
            // "X\S.txt".
            FileInfo.FileFullName = filepath+"\\"+ this.fileDBClass.FileName;
            // The file's own name, split on this platform's separators.
            FileInfo.FileName = Path.GetFileName(txt_FilePath.Text);
            filename = Path.GetFileName(txt_FilePath.Text);
            // SelectedValue comes from the bound id column and is converted through its string
            // form.
            FileInfo.FileType =Convert.ToInt32(cbo_FileType.SelectedValue.ToString()); 
            // The uploader's id is fetched from the service using the logged-in UserInfo.UserName.
            FileInfo.Uid = FileManage.getUserIdByUserName(UserInfo.UserName);
            FileInfo.UpLoadDate = DateTime.Now;
            FileInfo.FileDescription = this.txt_FileDescription.Text.Trim();
            // The service returns the id of the new record, and this method passes it back.
            int fileid = FileManage.saveFileInfo(FileInfo);
            FileManage.Dispose();
            return fileid;
        }

        //初始化上传窗体
        private void frm_FileUpLoad_Load(object sender, EventArgs e)
        {

            //获得所有的文件类型
            FileServices FileManage = new FileServices();
            // File types, roles and the first role's users all come from one service instance,
            // which is disposed once binding is done.
            DataSet dsFileType = FileManage.getAllFileType();
            // Setting DataSource replaces the fixed items from ComboBoxEx and the designer.
            cbo_FileType.DataSource = dsFileType.Tables[0];
            cbo_FileType.DisplayMember = "filetype";
            cbo_FileType.ValueMember = "id";

            //获取所有的角色
            DataSet rolenamelist = FileManage.getAllRoles();
            // DataSource is set before ValueMember, so SelectedIndexChanged can fire while
            // SelectedValue is still a DataRowView. The check in lb_RoleName_SelectedIndexChanged
            // covers this case.
            lb_RoleName.DataSource = rolenamelist.Tables[0];
            lb_RoleName.DisplayMember = "rolename";
            lb_RoleName.ValueMember = "roleid";
            //默认选择第几项
            lb_RoleName.SelectedIndex = 0;

            //用户和角色之间的关联
            UserNameMatchRoleName();
            FileManage.Dispose();
        }

        //将用户添加到表单显示表中
        private void btn_useradd_Click(object sender, EventArgs e)
        {
            // With no user selected, the click does nothing and shows no message.
            if (lb_UserName.SelectedItem == null)
                return;
            // The second column of the row supplies both the hash key and the text shown in
            // lb_users.
            string strLBUsernameSelectText = ((DataRowView)lb_UserName.SelectedItem).Row.ItemArray[1].ToString();
            if (userHashTable.ContainsKey(strLBUsernameSelectText))
                MessageBox.Show("该用户已经添加");
            else
            {
                userHashTable.Add(strLBUsernameSelectText,lb_UserName.SelectedValue);
                lb_users.Items.Add(strLBUsernameSelectText);
            }
            
        }

        //将接受用户表单的指定项移除
        private void btn_userRemove_Click(object sender, EventArgs e)
        {
            // An unbound ListBox's Text is the selected item's text, which matches the key that
            // was added, so the list and the table stay in step.
            if (lb_users.SelectedItem != null && !lb_users.SelectedItem.ToString().Equals(""))
            {
                userHashTable.Remove(lb_users.Text);
                lb_users.Items.Remove(lb_users.SelectedItem);
            }
            else
            {
                MessageBox.Show("请选择要移除的项");
            }
        }

        //清除接受用户表单
        private void btn_userClear_Click(object sender, EventArgs e)
        {
            // Both the table and the list are cleared together so they stay mirrored.
            if (lb_users.Items.Count > 0)
            {
                userHashTable.Clear();
                lb_users.Items.Clear();
            }
            else
                MessageBox.Show("没有要移除的项");
        }

        //将角色添加到表单
        private void btn_roleadd_Click(object sender, EventArgs e)
        {
            // The role's second column is its key and display text, and its value is the roleid
            // from SelectedValue.
            string strLBRoleNameSelectText = ((DataRowView)lb_RoleName.SelectedItem).Row.ItemArray[1].ToString();
            if (roleHashTable.ContainsKey(strLBRoleNameSelectText))
                MessageBox.Show("该角色已经添加");
            else
            {
                roleHashTable.Add(strLBRoleNameSelectText, lb_RoleName.SelectedValue);
                lb_roles.Items.Add(strLBRoleNameSelectText);
            }
        }

        //移除接受角色表单中的指定项
        private void btn_roleRemove_Click(object sender, EventArgs e)
        {
            // Removal keys on lb_roles.Text in the same way the user removal does.
            if (lb_roles.SelectedItem != null && !lb_roles.SelectedItem.ToString().Equals(""))
            { 
                roleHashTable.Remove(lb_roles.Text);
                lb_roles.Items.Remove(lb_roles.SelectedItem);
            }
            else
            {
                MessageBox.Show("请选择要移除的项");
            }
        }

        //清除接受角色表单
        private void btn_roleClear_Click(object sender, EventArgs e)
        {
            // The role table and list are cleared together.
            if (lb_roles.Items.Count > 0)
            {
                roleHashTable.Clear();
                lb_roles.Items.Clear();
            }
            else
                MessageBox.Show("没有要移除的项");
        }

        //当选择角色发生改变时
        private void lb_RoleName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During binding, SelectedValue can be the row itself, whose ToString is
            // "System.Data.DataRowView". Skipping that case avoids converting it to an int in
            // UserNameMatchRoleName.
            if (lb_RoleName.SelectedValue.ToString() != "System.Data.DataRowView")//选择项时异常问题
            {
                UserNameMatchRoleName();
            }
        }

        //用户与选择角色的匹配函数
        private void UserNameMatchRoleName()
        {
            //获得选定的角色
            Int32 roleid = Convert.ToInt32(lb_RoleName.SelectedValue.ToString());
            // Each role change makes a separate service call.
            FileProxy.FileWebServices.FileServices FileManage = new FileProxy.FileWebServices.FileServices();
            DataSet dsusername = FileManage.getUserByRole(roleid);
            FileManage.Dispose();
            // Rebinding replaces only the candidate user list. Users already added from other
            // roles stay in userHashTable and lb_users.
            lb_UserName.DataSource = dsusername.Tables[0];
            lb_UserName.DisplayMember = "username";
            lb_UserName.ValueMember = "userid";
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btn_BrowseFile;
        private System.Windows.Forms.TextBox txt_FilePath;
        private System.Windows.Forms.Button btn_UpLoad;
        private System.Windows.Forms.GroupBox gb_roles;
        private System.Windows.Forms.Label lbl_Role;
        private System.Windows.Forms.Label lbl_User;
        private System.Windows.Forms.Label lbl_FileType;
        private System.Windows.Forms.Label lbl_filePath;
        private ComboBoxEx cbo_FileType;
        private System.Windows.Forms.Button btn_roleClear;
        private System.Windows.Forms.Button btn_roleRemove;
        private System.Windows.Forms.Button btn_roleadd;
        private System.Windows.Forms.Button btn_userClear;
        private System.Windows.Forms.Button btn_userRemove;
        private System.Windows.Forms.Button btn_useradd;
        private System.Windows.Forms.ListBox lb_users;
        private System.Windows.Forms.ListBox lb_roles;
        private System.Windows.Forms.GroupBox gb_users;
        private System.Windows.Forms.Label lbl_FileDescription;
        private System.Windows.Forms.TextBox txt_FileDescription;
        private System.Windows.Forms.ListBox lb_RoleName;
        private System.Windows.Forms.ListBox lb_UserName;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btn_BrowseFile = new System.Windows.Forms.Button();
            this.txt_FilePath = new System.Windows.Forms.TextBox();
            this.btn_UpLoad = new System.Windows.Forms.Button();
            this.gb_roles = new System.Windows.Forms.GroupBox();
            this.lb_RoleName = new System.Windows.Forms.ListBox();
            this.btn_roleClear = new System.Windows.Forms.Button();
            this.btn_roleRemove = new System.Windows.Forms.Button();
            this.btn_roleadd = new System.Windows.Forms.Button();
            this.lb_roles = new System.Windows.Forms.ListBox();
            this.lbl_Role = new System.Windows.Forms.Label();
            this.lbl_User = new System.Windows.Forms.Label();
            this.lbl_FileType = new System.Windows.Forms.Label();
            this.lbl_filePath = new System.Windows.Forms.Label();
            this.lb_users = new System.Windows.Forms.ListBox();
            this.btn_useradd = new System.Windows.Forms.Button();
            this.btn_userRemove = new System.Windows.Forms.Button();
            this.btn_userClear = new System.Windows.Forms.Button();
            this.gb_users = new System.Windows.Forms.GroupBox();
            this.lbl_FileDescription = new System.Windows.Forms.Label();
            this.txt_FileDescription = new System.Windows.Forms.TextBox();
            this.cbo_FileType = new ComboBoxEx();
            this.lb_UserName = new System.Windows.Forms.ListBox();
            this.gb_roles.SuspendLayout();
            this.gb_users.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btn_BrowseFile
            // 
            this.btn_BrowseFile.Location = new System.Drawing.Point(613, 10);
            this.btn_BrowseFile.Name = "btn_BrowseFile";
            this.btn_BrowseFile.Size = new System.Drawing.Size(41, 23);
            this.btn_BrowseFile.TabIndex = 0;
            this.btn_BrowseFile.Text = "浏览";
            this.btn_BrowseFile.UseVisualStyleBackColor = true;
            this.btn_BrowseFile.Click += new System.EventHandler(this.btn_BrowseFile_Click);
            // 
            // txt_FilePath
            // 
            this.txt_FilePath.Location = new System.Drawing.Point(320, 11);
            this.txt_FilePath.Name = "txt_FilePath";
            this.txt_FilePath.ReadOnly = true;
            this.txt_FilePath.Size = new System.Drawing.Size(287, 21);
            this.txt_FilePath.TabIndex = 1;
            // 
            // btn_UpLoad
            // 
            this.btn_UpLoad.Location = new System.Drawing.Point(660, 10);
            this.btn_UpLoad.Name = "btn_UpLoad";
            this.btn_UpLoad.Size = new System.Drawing.Size(39, 23);
            this.btn_UpLoad.TabIndex = 2;
            this.btn_UpLoad.Text = "发送";
            this.btn_UpLoad.UseVisualStyleBackColor = true;
            this.btn_UpLoad.Click += new System.EventHandler(this.btn_UpLoad_Click);
            // 
            // gb_roles
            // 
            this.gb_roles.Controls.Add(this.lb_RoleName);
            this.gb_roles.Controls.Add(this.btn_roleClear);
            this.gb_roles.Controls.Add(this.btn_roleRemove);
            this.gb_roles.Controls.Add(this.btn_roleadd);
            this.gb_roles.Controls.Add(this.lb_roles);
            this.gb_roles.Controls.Add(this.lbl_Role);
            this.gb_roles.Location = new System.Drawing.Point(22, 38);
            this.gb_roles.Name = "gb_roles";
            this.gb_roles.Size = new System.Drawing.Size(677, 158);
            this.gb_roles.TabIndex = 3;
            this.gb_roles.TabStop = false;
            this.gb_roles.Text = "接收组";
            // 
            // lb_RoleName
            // 
            this.lb_RoleName.FormattingEnabled = true;
            this.lb_RoleName.ItemHeight = 12;
            this.lb_RoleName.Location = new System.Drawing.Point(70, 20);
            this.lb_RoleName.Name = "lb_RoleName";
            this.lb_RoleName.Size = new System.Drawing.Size(232, 124);
            this.lb_RoleName.TabIndex = 22;
            this.lb_RoleName.SelectedIndexChanged += new System.EventHandler(this.lb_RoleName_SelectedIndexChanged);
            // 
            // btn_roleClear
            // 
            this.btn_roleClear.Location = new System.Drawing.Point(340, 121);
            this.btn_roleClear.Name = "btn_roleClear";
            this.btn_roleClear.Size = new System.Drawing.Size(75, 23);
            this.btn_roleClear.TabIndex = 21;
            this.btn_roleClear.Text = "Clear";
            this.btn_roleClear.UseVisualStyleBackColor = true;
            this.btn_roleClear.Click += new System.EventHandler(this.btn_roleClear_Click);
            // 
            // btn_roleRemove
            // 
            this.btn_roleRemove.Location = new System.Drawing.Point(340, 72);
            this.btn_roleRemove.Name = "btn_roleRemove";
            this.btn_roleRemove.Size = new System.Drawing.Size(75, 23);
            this.btn_roleRemove.TabIndex = 20;
            this.btn_roleRemove.Text = "<<";
            this.btn_roleRemove.UseVisualStyleBackColor = true;
            this.btn_roleRemove.Click += new System.EventHandler(this.btn_roleRemove_Click);
            // 
            // btn_roleadd
            // 
            this.btn_roleadd.Location = new System.Drawing.Point(340, 20);
            this.btn_roleadd.Name = "btn_roleadd";
            this.btn_roleadd.Size = new System.Drawing.Size(75, 23);
            this.btn_roleadd.TabIndex = 19;
            this.btn_roleadd.Text = ">>";
            this.btn_roleadd.UseVisualStyleBackColor = true;
            this.btn_roleadd.Click += new System.EventHandler(this.btn_roleadd_Click);
            // 
            // lb_roles
            // 
            this.lb_roles.FormattingEnabled = true;
            this.lb_roles.ItemHeight = 12;
            this.lb_roles.Location = new System.Drawing.Point(431, 20);
            this.lb_roles.Name = "lb_roles";
            this.lb_roles.Size = new System.Drawing.Size(232, 124);
            this.lb_roles.TabIndex = 14;
            // 
            // lbl_Role
            // 
            this.lbl_Role.AutoSize = true;
            this.lbl_Role.Location = new System.Drawing.Point(8, 20);
            this.lbl_Role.Name = "lbl_Role";
            this.lbl_Role.Size = new System.Drawing.Size(41, 12);
            this.lbl_Role.TabIndex = 2;
            this.lbl_Role.Text = "角色：";
            // 
            // lbl_User
            // 
            this.lbl_User.AutoSize = true;
            this.lbl_User.Location = new System.Drawing.Point(18, 31);
            this.lbl_User.Name = "lbl_User";
            this.lbl_User.Size = new System.Drawing.Size(41, 12);
            this.lbl_User.TabIndex = 1;
            this.lbl_User.Text = "用户：";
            // 
            // lbl_FileType
            // 
            this.lbl_FileType.AutoSize = true;
            this.lbl_FileType.Location = new System.Drawing.Point(30, 15);
            this.lbl_FileType.Name = "lbl_FileType";
            this.lbl_FileType.Size = new System.Drawing.Size(65, 12);
            this.lbl_FileType.TabIndex = 0;
            this.lbl_FileType.Text = "文件类型：";
            // 
            // lbl_filePath
            // 
            this.lbl_filePath.AutoSize = true;
            this.lbl_filePath.Location = new System.Drawing.Point(273, 15);
            this.lbl_filePath.Name = "lbl_filePath";
            this.lbl_filePath.Size = new System.Drawing.Size(41, 12);
            this.lbl_filePath.TabIndex = 4;
            this.lbl_filePath.Text = "文件：";
            // 
            // lb_users
            // 
            this.lb_users.FormattingEnabled = true;
            this.lb_users.ItemHeight = 12;
            this.lb_users.Location = new System.Drawing.Point(431, 20);
            this.lb_users.Name = "lb_users";
            this.lb_users.Size = new System.Drawing.Size(232, 136);
            this.lb_users.TabIndex = 15;
            // 
            // btn_useradd
            // 
            this.btn_useradd.Location = new System.Drawing.Point(340, 20);
            this.btn_useradd.Name = "btn_useradd";
            this.btn_useradd.Size = new System.Drawing.Size(76, 23);
            this.btn_useradd.TabIndex = 16;
            this.btn_useradd.Text = ">>";
            this.btn_useradd.UseVisualStyleBackColor = true;
            this.btn_useradd.Click += new System.EventHandler(this.btn_useradd_Click);
            // 
            // btn_userRemove
            // 
            this.btn_userRemove.Location = new System.Drawing.Point(340, 79);
            this.btn_userRemove.Name = "btn_userRemove";
            this.btn_userRemove.Size = new System.Drawing.Size(75, 23);
            this.btn_userRemove.TabIndex = 17;
            this.btn_userRemove.Text = "<<";
            this.btn_userRemove.UseVisualStyleBackColor = true;
            this.btn_userRemove.Click += new System.EventHandler(this.btn_userRemove_Click);
            // 
            // btn_userClear
            // 
            this.btn_userClear.Location = new System.Drawing.Point(340, 131);
            this.btn_userClear.Name = "btn_userClear";
            this.btn_userClear.Size = new System.Drawing.Size(75, 23);
            this.btn_userClear.TabIndex = 18;
            this.btn_userClear.Text = "Clear";
            this.btn_userClear.UseVisualStyleBackColor = true;
            this.btn_userClear.Click += new System.EventHandler(this.btn_userClear_Click);
            // 
            // gb_users
            // 
            this.gb_users.Controls.Add(this.lb_UserName);
            this.gb_users.Controls.Add(this.btn_useradd);
            this.gb_users.Controls.Add(this.btn_userRemove);
            this.gb_users.Controls.Add(this.btn_userClear);
            this.gb_users.Controls.Add(this.lb_users);
            this.gb_users.Controls.Add(this.lbl_User);
            this.gb_users.Location = new System.Drawing.Point(22, 202);
            this.gb_users.Name = "gb_users";
            this.gb_users.Size = new System.Drawing.Size(677, 170);
            this.gb_users.TabIndex = 8;
            this.gb_users.TabStop = false;
            this.gb_users.Text = "接收人";
            // 
            // lbl_FileDescription
            // 
            this.lbl_FileDescription.AutoSize = true;
            this.lbl_FileDescription.Location = new System.Drawing.Point(20, 392);
            this.lbl_FileDescription.Name = "lbl_FileDescription";
            this.lbl_FileDescription.Size = new System.Drawing.Size(65, 12);
            this.lbl_FileDescription.TabIndex = 9;
            this.lbl_FileDescription.Text = "文件描述：";
            // 
            // txt_FileDescription
            // 
            this.txt_FileDescription.Location = new System.Drawing.Point(92, 389);
            this.txt_FileDescription.Multiline = true;
            this.txt_FileDescription.Name = "txt_FileDescription";
            this.txt_FileDescription.Size = new System.Drawing.Size(607, 57);
            this.txt_FileDescription.TabIndex = 10;
            // 
            // cbo_FileType
            // 
            this.cbo_FileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_FileType.FormattingEnabled = true;
            this.cbo_FileType.Items.AddRange(new object[] {
            "共享文件",
            "共享类型",
            "共享文件",
            "共享类型",
            "共享文件",
            "共享类型",
            "共享文件",
            "共享类型",
            "共享文件",
            "共享类型",
            "共享文件",
            "共享类型"});
            this.cbo_FileType.Location = new System.Drawing.Point(112, 12);
            this.cbo_FileType.Name = "cbo_FileType";
            this.cbo_FileType.Size = new System.Drawing.Size(99, 20);
            this.cbo_FileType.TabIndex = 6;
            // 
            // lb_UserName
            // 
            this.lb_UserName.FormattingEnabled = true;
            this.lb_UserName.ItemHeight = 12;
            this.lb_UserName.Location = new System.Drawing.Point(70, 20);
            this.lb_UserName.Name = "lb_UserName";
            this.lb_UserName.Size = new System.Drawing.Size(232, 136);
            this.lb_UserName.TabIndex = 19;
            // 
            // frm_FileUpLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 458);
            this.Controls.Add(this.txt_FileDescription);
            this.Controls.Add(this.lbl_FileDescription);
            this.Controls.Add(this.gb_users);
            this.Controls.Add(this.lbl_filePath);
            this.Controls.Add(this.gb_roles);
            this.Controls.Add(this.btn_UpLoad);
            this.Controls.Add(this.txt_FilePath);
            this.Controls.Add(this.btn_BrowseFile);
            this.Controls.Add(this.cbo_FileType);
            this.Controls.Add(this.lbl_FileType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_FileUpLoad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "文件上传";
            this.Load += new System.EventHandler(this.frm_FileUpLoad_Load);
            this.gb_roles.ResumeLayout(false);
            this.gb_roles.PerformLayout();
            this.gb_users.ResumeLayout(false);
            this.gb_users.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
