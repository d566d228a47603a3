/*
 * Lists, searches and deletes the current user's uploaded files in a read-only grid driven by a
 * toolbar. Each toolbar button's Tag string ("1" to "4") selects an action in the click handler:
 * open the upload dialog, refresh, query, or delete. Refresh and query first turn
 * Common.UserInfo.UserName into a user id, then bind the grid to the first table of the returned
 * DataSet. Delete takes its arguments from the hidden fileid and filepath columns of the current
 * row. Each server call creates a FileServices proxy and disposes it once that call returns.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Common;
using FileDBClass;
using FileProxy.FileWebServices;
namespace FileCom
{
    /// <summary>
    /// 描述：已上传文件管理 
    /// </summary>
    public partial class frm_FileUpLoadManager :FormEx
    {
        /// <summary>
        /// Holds the result of the most recent refresh or query, and is replaced on each one.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Shared by the helpers, which each assign a new proxy and dispose it, so between calls it
        /// refers to a disposed instance.
        /// </summary>
        FileServices fileWebServices = null;
        public frm_FileUpLoadManager()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 刷新工具条方法
        /// </summary>
        private void RefreshOperator()
        {
           
            // The upload list is fetched by numeric user id, so the id is resolved from the user
            // name first; binding uses Tables[0] and so expects the service to return at least one
            // table.
            fileWebServices = new FileServices();
            int id = fileWebServices.getUserIdByUserName(Common.UserInfo.UserName);
            ds = fileWebServices.getFileInfoByUserUpLoad(id);
            dgv_UpLoadFiles.DataSource = ds.Tables[0];
            fileWebServices.Dispose();
        }
        /// <summary>
        /// 工具条按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_Files_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Tags are set in the designer: "1" upload, "2" refresh, "3" query, "4" delete; any
            // other tag does nothing.
            switch (e.Button.Tag.ToString())
            {
                case "1":
                    // The grid is not refreshed after the upload dialog closes, so new uploads
                    // appear only after "2" or "3".
                    frm_FileUpLoad file = new frm_FileUpLoad();
                    file.ShowDialog();                      
                    break;
                case "2":
                    RefreshOperator();//刷新
                    break;
                case "3"://查询
                    Query_Form query = new Query_Form(false);

                    if (query.ShowDialog() == DialogResult.OK)
                    {
                        string str = query.StrQueryContent;
                        bool exact = query.IsExact;
                        // The user id is resolved on the shared proxy, which is disposed before
                        // the query runs on its own proxy in GetUpLoadQuery.
                        fileWebServices = new FileServices();
                        int uid = fileWebServices.getUserIdByUserName(Common.UserInfo.UserName);
                        fileWebServices.Dispose();
                        ds = GetUpLoadQuery(str, exact, uid);
                        // Query results bind through DefaultView, while refresh binds the table
                        // itself.
                        dgv_UpLoadFiles.DataSource = ds.Tables[0].DefaultView;

                    }
                    break;
                case "4":
                    // CurrentRow is null when the grid has no rows, and the case then leaves
                    // without asking.
                    DataGridViewRow currentRow = this.dgv_UpLoadFiles.CurrentRow;
                    if (currentRow == null)
                    {
                        break;
                    }
                    // Both values come from hidden columns: fileid identifies the database record
                    // and filepath the stored file on the server.
                    string fileid = currentRow.Cells["fileid"].Value.ToString();
                    string sFilePhicalPath = currentRow.Cells["filepath"].Value.ToString();
                    if (MessageBox.Show("确定要删除吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // The record is removed before the stored file, and neither call returns a
                        // result, so the success message appears whenever both calls finish
                        // without throwing.
                        DeleteDataRecord(fileid);
                        DeleteServiceFile(sFilePhicalPath);
                        MessageBox.Show("删除成功！");
                        this.RefreshOperator();//刷新
                    }
                    break;
                default:
                    break;

            }
            // After any button, the current row is highlighted again so the selection stays
            // visible after the grid is rebound.
            if (dgv_UpLoadFiles.Rows.Count > 0)
            {
                dgv_UpLoadFiles.CurrentRow.Selected = true;
            }


        }
        /// <summary>
        /// 删除验证数据库记录
        /// </summary>
        /// <param name="FileID"></param>
        private void DeleteDataRecord(string FileID)
        {

            fileWebServices = new FileServices();
            fileWebServices.DelUpLoadedFileRecord(FileID);
            fileWebServices.Dispose();
        }
        /// <summary>
        /// 删除文件中的文件
        /// </summary>
        /// <param name="FilePath"></param>
        private void DeleteServiceFile(string FilePath)
        {

            fileWebServices = new FileServices();
            fileWebServices.DelUpLoadedPhicalFileRecord(FilePath);
            fileWebServices.Dispose();
        }

        /// <summary>
        /// A click anywhere in the grid selects the whole current row, matching the highlight set
        /// after toolbar actions.
        /// </summary>
        private void dgv_UpLoadFiles_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgv_UpLoadFiles.CurrentRow != null)
            {
                dgv_UpLoadFiles.CurrentRow.Selected = true;
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="str"></param>
        /// <param name="exact"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        private DataSet GetUpLoadQuery(string str, bool exact, int uid)
        {
            // Uses a local proxy that shadows the field, and the using block disposes it even if
            // the query throws.
            using (FileServices fileWebServices = new FileServices())
            {
                return fileWebServices.GetUpLoadQuery(str, exact, uid);
            }
        }
        #region Dispose方法
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
