/*
 * Shows the current user's file records in a read-only grid and offers download, refresh and query
 * from a toolbar whose button Tag picks the action. Each action creates a web-service proxy, calls
 * it and disposes it. Refresh and query look up the user id from UserInfo.UserName and bind the
 * first returned table's default view to the grid. A download opens a modal frm_FileDownLoad with
 * the current row's values and, only if it reports success, sets that file's status to 1.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Windows.Forms;
using Common;

namespace FileCom
{
	/// <summary>
	/// frm_FileDownLoadManager 的摘要说明。
	/// </summary>
	public partial class frm_FileDownLoadManager : Common.FormEx
	{
		private System.Windows.Forms.ToolBar tb_DownFiles;
		private System.Windows.Forms.ToolBarButton tb_Down;
		private System.Windows.Forms.ToolBarButton tb_Refresh;
		private System.Windows.Forms.DataGridView dbv_DownFiles;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Each handler assigns a fresh proxy here, so between calls it holds only a disposed
		/// instance or null.
		/// </summary>
		private FileProxy.FileWebServices.FileServices fileWebServices=null;
		private System.Windows.Forms.ToolBarButton Query;
		/// <summary>
		/// Replaced on refresh; the query branch uses a local of the same name, so this field keeps
		/// the last refresh result.
		/// </summary>
		private System.Data.DataSet  ds=new DataSet();
		private System.Windows.Forms.DataGridViewTextBoxColumn File;
		private System.Windows.Forms.DataGridViewTextBoxColumn filetype;
		private System.Windows.Forms.DataGridViewTextBoxColumn statue;
		private System.Windows.Forms.DataGridViewTextBoxColumn username;
		private System.Windows.Forms.DataGridViewTextBoxColumn uploaddate;
		private System.Windows.Forms.DataGridViewTextBoxColumn FileDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn id;
		private System.Windows.Forms.DataGridViewTextBoxColumn filepath;
		private System.Windows.Forms.DataGridViewTextBoxColumn aeskey;
		private System.ComponentModel.IContainer components = null;

		public frm_FileDownLoadManager()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}



		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void tb_DownFiles_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The tags "1", "2" and "3" are set on tb_Down, tb_Refresh and Query in
			// InitializeComponent.
			switch (e.Button.Tag.ToString())
			{
				case "1"://下载文件
					// The guard checks SelectedRows, but the values below come from CurrentRow;
					// the grid click handler and the end of this method keep the two aligned.
					if (this.dbv_DownFiles.SelectedRows.Count  ==0)
					{
						MessageBox.Show("请选择要下载的文件！");
						return;
					}
					string filename=this.dbv_DownFiles.CurrentRow.Cells["file"].Value.ToString();
					string upLoadDate=this.dbv_DownFiles.CurrentRow.Cells["UpLoadDate"].Value.ToString();
					string filepath=this.dbv_DownFiles.CurrentRow.Cells["filepath"].Value.ToString();
					string upLoadName=this.dbv_DownFiles.CurrentRow.Cells["username"].Value.ToString();
					// The hidden id column must hold an integer, or Convert.ToInt32 throws.
					int fileid=Convert.ToInt32(this.dbv_DownFiles.CurrentRow.Cells["id"].Value.ToString());
					string Fdescription=this.dbv_DownFiles.CurrentRow.Cells["FileDescription"].Value.ToString();
					DataGridViewRow SelectRow=this.dbv_DownFiles.CurrentRow;
					frm_FileDownLoad frmDownLoad=new frm_FileDownLoad(filename,upLoadDate,filepath,upLoadName,Fdescription,SelectRow);
					frmDownLoad.ShowDialog();
					// A failed or cancelled download leaves the file's status unchanged.
					if (!frmDownLoad.IsSuccess)
					{
						break;
					}
					//下载完成后，修改对应文件的状态为1
					fileWebServices =new FileProxy.FileWebServices.FileServices();
					fileWebServices.updateFileStatue(fileid,1);
					fileWebServices.Dispose();
					break;

				case "2"://刷新
					fileWebServices =new FileProxy.FileWebServices.FileServices();
					int userid=fileWebServices.getUserIdByUserName(UserInfo.UserName);
					ds=fileWebServices.getFileInfoByUserQuery(userid);
					fileWebServices.Dispose();
					this.dbv_DownFiles.DataSource=this.ds.Tables[0].DefaultView;
					break;

				case "3"://查询
					Query_Form frmQuery=new Query_Form(false);
					if (frmQuery.ShowDialog()==DialogResult.OK )
					{
						string strContent=frmQuery.StrQueryContent;
						bool exact=frmQuery.IsExact;
						fileWebServices=new FileProxy.FileWebServices.FileServices();
						int uid=fileWebServices.getUserIdByUserName(UserInfo.UserName);
						fileWebServices.Dispose();
						DataSet ds=this.FileDownQuery(strContent,exact,uid);
						this.dbv_DownFiles.DataSource=ds.Tables[0].DefaultView;
					}
					break;
			}
			// Selecting the current row after any action lets a following download pass the
			// SelectedRows guard.
			if (this.dbv_DownFiles.Rows.Count>0)
			{
				this.dbv_DownFiles.CurrentRow.Selected = true;
			}
		}

		private DataSet FileDownQuery(string strContent, bool exact,int uid)
		{
			// The using block disposes the proxy even when returning or throwing.
			using (fileWebServices =new FileProxy.FileWebServices.FileServices())
			{
				return fileWebServices.GetFileDownQuery(strContent,exact,uid);
			}
		}

		private void dbv_DownFiles_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Clicking any cell selects the whole current row.
			if (this.dbv_DownFiles.CurrentRow != null)
			{
				this.dbv_DownFiles.CurrentRow.Selected = true;
			}
		}
	}
}
