/*
 * Base class for the form tests. Each instance points FILESERVICES_DIR at a new temporary folder,
 * makes a local folder for the files a user picks, signs admin in, and builds a FileServices that
 * the test queries and seeds. Helpers press toolbar buttons and click grid cells by invoking the
 * controls' protected event methods through reflection, read grid columns, write patterned local
 * files, and record uploads from other users straight through the service. Dispose closes every
 * open form and deletes the whole folder. Parallel runs are turned off because the environment
 * variable and UserInfo.UserName are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FileProxy.FileWebServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileCom.Tests
{
    /// <summary>
    /// Each test signs admin in against the file service stand-in in a folder of its own, and acts
    /// on the forms as a user would: toolbar buttons by their text, buttons and lists by name.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test, so each test gets its own GUID folder and its own
        /// service data.
        /// </summary>
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "FileCom.Tests", Guid.NewGuid().ToString("N"));
        protected readonly FileServices service;

        protected FormTest()
        {
            // This must be set before the service is constructed, because the FileServices
            // constructor reads the variable only once to fix its folder.
            Environment.SetEnvironmentVariable("FILESERVICES_DIR", Path.Combine(folder, "service"));
            Directory.CreateDirectory(Path.Combine(folder, "local"));
            Common.UserInfo.UserName = "admin";
            service = new FileServices();
        }

        protected static T Open<T>(string name) where T : Form
        {
            T form = (T)(Form)FileFactory.CreateAddInsControl(name);
            form.Show();
            return form;
        }

        protected static void Press(Form form, string text)
        {
            ToolBar bar = form.Controls.OfType<ToolBar>().Single();
            // ToolBar has no public click, so its protected OnButtonClick is called with the
            // button whose text matches. Single throws if the form has no toolbar or several, or
            // if no button or several buttons have that text.
            Raise(bar, "OnButtonClick", new ToolBarButtonClickEventArgs(bar.Buttons.Cast<ToolBarButton>().Single(b => b.Text == text)));
        }

        internal static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find with true also searches nested containers. Single throws when the name
            // is missing or used twice.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks a row's first cell, which the grids' own handler turns into a selected row.
        /// </summary>
        protected static void Choose(DataGridView grid, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells[0];
            // Setting CurrentCell alone raises no mouse event, so OnCellMouseClick is invoked for
            // column 0 of that row at the local point (1, 1).
            Raise(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(0, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
        }

        protected static void Choose(ListBox list, string text)
        {
            // FindStringExact gives -1 when no item matches, and that index leaves nothing
            // selected.
            list.SelectedIndex = list.FindStringExact(text);
        }

        protected static List<string> Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToList();
        }

        protected static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up by the exact runtime type of e, so the args must be of the
            // type the protected method declares.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        protected string LocalFile(string name, int length)
        {
            string path = Path.Combine(folder, "local", name);
            // The bytes follow i * 7 % 251. Since 251 does not divide the block size 131072, a
            // block written at the wrong offset changes the content: byte 0 is 0, while byte
            // 131072 is 99.
            File.WriteAllBytes(path, Enumerable.Range(0, length).Select(i => (byte)(i * 7 % 251)).ToArray());
            return path;
        }

        /// <summary>
        /// Another user's upload, stored and recorded as frm_FileUpLoad leaves it; receiverType 0
        /// shares it.
        /// </summary>
        protected int Sent(string uploader, string localPath, int receiverType, int receiverId)
        {
            // A GUID name with the original extension keeps two uploads of the same file name from
            // colliding in the store.
            string stored = Guid.NewGuid().ToString("N") + Path.GetExtension(localPath);
            File.Copy(localPath, Path.Combine(service.GetSaveFilePath(), stored));
            FileProxy.FileWebServices.FileDBClass info = new FileProxy.FileWebServices.FileDBClass();
            info.FileName = Path.GetFileName(localPath);
            // The record keeps the full stored path. The tests later read that filepath back to
            // compare contents or to check deletion.
            info.FileFullName = service.GetSaveFilePath() + "\\" + stored;
            info.Uid = service.getUserIdByUserName(uploader);
            info.UpLoadDate = DateTime.Now;
            info.FileDescription = "";
            int id = service.saveFileInfo(info);
            // A shared file ignores receiverId; any other type stores receiverId as a user id (2)
            // or a role id (1).
            if (receiverType == 0)
            {
                service.SaveSharedFileRole(id);
            }
            else
            {
                service.saveFileRole(id, receiverId, receiverType);
            }
            return id;
        }

        public void Dispose()
        {
            // The forms are copied to a list first because closing a form removes it from
            // OpenForms while the loop runs.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
            service.Dispose();
            // The recursive delete removes the service's tables, the stored files and the local
            // files together.
            Directory.Delete(folder, true);
        }
    }
}
