/*
 * Shows a borderless progress form while a worker thread moves a file in blocks between a local
 * FileDBClass and the FileServices web service. On load, _type picks the direction: exactly "下载"
 * starts the download thread, and any other value starts the upload thread. Upload reads each
 * block locally by BlockIndex and posts a copy through SaveFile. Download requests each block by
 * index and full name, writes it locally, and then calls UpdateFileRole with the row id and the
 * current user's id. The bar's Maximum is the file length in bytes and its Step is BlockSize, so
 * each block moves it one step, and IsSuccess reports whether the thread ended without an error.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Common;
using FileDBClass;
using FileProxy.FileWebServices;

namespace FileCom
{
    public partial class frm_ProgressBar :FormEx
    {
        /// <summary>
        /// Compared against "下载" only; every other value, including null, means upload.
        /// </summary>
        private string _type;
        /// <summary>
        /// Supplied by the caller and shared with the worker thread; its BlockIndex and
        /// FileReadLength fields drive both transfer loops.
        /// </summary>
        private FileDBClass.FileDBClass fileDBClass;
        private string sFileName;
        /// <summary>
        /// Row id passed to UpdateFileRole after a download; it stays 0 when the short constructor
        /// is used.
        /// </summary>
        private int fileid;
        Thread tr;
        public frm_ProgressBar()
        {
            InitializeComponent();
        }       

     /// <summary>
     /// Sets the store path on the caller's object before keeping it, and Convert.ToInt32 throws if
     /// the row's "id" cell is not integer text.
     /// </summary>
     public frm_ProgressBar(string path, string type, FileDBClass.FileDBClass fileDBClass, string FileName, DataGridViewRow dgViewRow)
        {
            InitializeComponent();
            fileDBClass.FileStorePathFromConfig = path;
            this._type = type;
            this.fileDBClass = fileDBClass;
            this.sFileName = FileName;
            this.fileid = Convert.ToInt32(dgViewRow.Cells["id"].Value.ToString());
        }
     /// <summary>
     /// Leaves sFileName null and fileid 0, because only the download path reads them.
     /// </summary>
     public frm_ProgressBar(string path, string type, FileDBClass.FileDBClass fileDBClass)
     {
         InitializeComponent();
         fileDBClass.FileStorePathFromConfig = path;
         this._type = type;
         this.fileDBClass = fileDBClass;
     }
        private void frm_ProgressBar_Load(object sender, EventArgs e)
        {
            pb_Files.Minimum = 0;
            // One step per block: this matches the BlockSize bytes subtracted from FileReadLength
            // after each block.
            pb_Files.Step = FileDBClass.FileDBClass.BlockSize;
            if (this._type == "下载")
            {
                tr = new Thread(new ThreadStart(ReadAndSaveFileDownLoadThread));
                tr.Name = "DownLoadFile";
                tr.Start();
            }
            else
            {
                tr = new Thread(new ThreadStart(ReadAndSaveFileUpLoadThread));
                tr.Name = "UpLoadFile";
                tr.Start();
            }
        }
        private void ReadAndSaveFileUpLoadThread()
        {
            try
            {
                // The worker thread reaches the form's controls through Invoke.
                this.Invoke((MethodInvoker)delegate { pb_Files.Value = 0; pb_Files.Maximum = (int)fileDBClass.FileLength; });
                // The caller must have set FileReadLength to the bytes left; with two and a half
                // blocks it runs three times (indexes 0, 1, 2) and stops once the count drops
                // below zero.
                fileDBClass.BlockIndex = 0;
                while (fileDBClass.FileReadLength > 0)
                {
                    fileDBClass.ReadFile(fileDBClass.BlockIndex);
                    // The service takes its own proxy FileDBClass, a separate type from the local
                    // one, so the four fields it needs are copied across.
                    FileProxy.FileWebServices.FileDBClass fileBlock = new FileProxy.FileWebServices.FileDBClass();
                    fileBlock.FileLength = fileDBClass.FileLength;
                    fileBlock.BlockIndex = fileDBClass.BlockIndex;
                    fileBlock.FileName = fileDBClass.FileName;
                    fileBlock.FileBuffer = fileDBClass.FileBuffer;                    
                    // Each block uses a new proxy, and the using block disposes it even if
                    // SaveFile throws.
                    using (FileServices service = new FileServices())
                    {
                        service.SaveFile(fileBlock);
                    }
                  
                    fileDBClass.BlockIndex++;
                    this.Invoke(new MethodInvoker(pb_Files.PerformStep));
                    fileDBClass.FileReadLength-=FileDBClass.FileDBClass.BlockSize;
                }
                MessageBox.Show("文件上传完毕!");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Set before the finally block closes the form, so the value is already final when
                // the form closes.
                this.IsSuccess = false;
            }
            finally
            {
                // The one close on every path: Mono drops a closed dialog's handle, and a second
                // Invoke would then throw on this thread.
                this.Invoke(new MethodInvoker(this.Close));
            }
        }

        /// <summary>
        /// 判断是否上传或下载成功了
        /// </summary>
        private bool isSuccess = true;
        /// <summary>
        /// Starts true and is set false by either thread on an error.
        /// </summary>
        public bool IsSuccess
        {
            get { return isSuccess; }
            set { isSuccess = value; }
        }

        private void ReadAndSaveFileDownLoadThread()
        {
            // Only Value is reset here; Maximum stays unknown until the first reply gives the file
            // length.
            this.Invoke((MethodInvoker)delegate { pb_Files.Value = 0; });
            fileDBClass.BlockIndex = 0;
            // -1 marks the length as not yet known, and the do-while makes sure at least one block
            // is requested to learn it.
            fileDBClass.FileReadLength = -1;
            try
            {
                do
                {
                    FileServices fileserver = new FileServices();
                    ///连耗时操作
                    FileProxy.FileWebServices.FileDBClass fileDown = fileserver.ReadFile(fileDBClass.BlockIndex,fileDBClass.FileFullName);

                    //文件读取失败
                    if (fileDown == null)
                    {
                        // A null reply means the file is missing on the server; tr is this running
                        // thread, so Abort ends it here, and the catch filter lets the abort
                        // through to finally.
                        MessageBox.Show("您下载的文件不存在，或已被删除，请确认！");
                        this.IsSuccess = false;
                        tr.Abort();
                        this.Invoke(new MethodInvoker(this.Close));
                        break;
                    }
                    // FileName is reset to the constructor's name on every block, while
                    // FileFullName comes from the reply and is sent with the next request.
                    fileDBClass.FileName = sFileName;
                    fileDBClass.FileBuffer = fileDown.FileBuffer;
                    fileDBClass.FileFullName = fileDown.FileFullName;
                    fileDBClass.FileLength = fileDown.FileLength;
                    // True only on the first block, which sets the byte countdown and the bar's
                    // Maximum from the reported length.
                    if (fileDBClass.FileReadLength < 0)
                    {
                        fileDBClass.FileReadLength = fileDown.FileLength;
                        this.Invoke((MethodInvoker)delegate { pb_Files.Maximum = (int)fileDown.FileLength; });
                    }
                    
                    fileDBClass.SaveFile();

                    fileDBClass.BlockIndex++;
                    this.Invoke(new MethodInvoker(pb_Files.PerformStep));
                    // Same countdown as the upload: one BlockSize is taken off per block, and the
                    // loop stops at zero or below.
                    fileDBClass.FileReadLength -= FileDBClass.FileDBClass.BlockSize;
                    fileserver.Dispose();
                
                }
                while (fileDBClass.FileReadLength > 0);
                // Runs only after the last block is saved, and records the download against the
                // current user's id for this row's file.
                FileServices fServices = new FileServices();
                int id = fServices.getUserIdByUserName(Common.UserInfo.UserName);
                fServices.UpdateFileRole(fileid, id);
                fServices.Dispose();
                MessageBox.Show("文件下载成功！");
            }
            // An abort ends the thread after a missing file, which has already been reported.
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                MessageBox.Show(ex.Message);
                this.IsSuccess = false;
            }
            finally
            {
                // Closes the form on success and on any failure.
                this.Invoke(new MethodInvoker(this.Close));
            }
           
        }

        /// <summary>
        /// Wired to FormClosing in the designer, but it does nothing, so a close is never
        /// cancelled.
        /// </summary>
        private void frm_ProgressBar_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #region Dispose方法
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, and
            // then the base form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
