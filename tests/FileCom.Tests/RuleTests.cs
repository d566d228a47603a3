/*
 * Tests that the file forms refuse incomplete or failing actions, driving each form through the
 * FormTest helpers and a User that answers each modal dialog in queued order and records the text
 * of every message box. Each test presses buttons in a fixed order, asserts the exact sequence of
 * messages, and then checks through service that nothing was stored or changed. Disposing the User
 * stops its watcher and fails the test if any answer went unused or an answer threw.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileCom.Tests
{
    /// <summary>
    /// The rules and refusals that the jobs rest on.
    /// </summary>
    public class RuleTests : FormTest
    {
        [Fact]
        public void Query_form_refuses_an_empty_query_and_stays_open()
        {
            service.saveFileType("报告");
            service.saveFileType("合同");
            frm_FileTypeManager form = Open<frm_FileTypeManager>("frm_FileTypeManager");
            // This answer runs on the dialog's own thread, so a failing assert here is collected
            // by User and reported only when it is disposed.
            using (User user = new User().Answers<Query_Form>(f =>
            {
                Click(f, "btn_Ok");
                // No answer yet, so the dialog stays open until 退出.
                Assert.Equal(DialogResult.None, f.DialogResult);
                Click(f, "btn_Out");
            }))
            {
                Press(form, "刷新");
                Press(form, "查询");
                Assert.Equal(new[] { "请输入查询条件！" }, user.Messages);
            }
            // The grid still holds both types loaded by 刷新, so the refused query filtered nothing.
            Assert.Equal(new[] { "报告", "合同" }, Column(Find<DataGridView>(form, "dgv_FileTypes"), "filetype"));
        }

        [Fact]
        public void Type_edit_needs_a_row_and_searches_need_a_refresh()
        {
            service.updateFileStatue(Sent("admin", LocalFile("a.txt", 10), 2, 2), 2);
            frm_FileTypeManager form = Open<frm_FileTypeManager>("frm_FileTypeManager");
            frm_FileManger admin = Open<frm_FileManger>("frm_FileManger");
            // The 新增 dialog gets this answer, which yields 保存成功; 编辑 with no row selected and the
            // two 查询 presses made before any 刷新 give the other messages, in press order.
            using (User user = new User().Answers<frm_AddFileType>(f => { Find<TextBox>(f, "txt_FileType").Text = "报告"; Click(f, "btn_OK"); }))
            {
                Press(form, "编辑");
                Press(form, "新增");
                Press(form, "查询");
                Press(admin, "已删除文件");
                Press(admin, "查询");
                Assert.Equal(new[] { "请选择要编辑的文件类型！", "保存成功！", "无记录，请尝试点击刷新按钮，以获取数据！", "无记录，请尝试点击刷新按钮，以获取数据！" }, user.Messages);
            }
        }

        [Fact]
        public void Admin_search_takes_quotes_brackets_and_wildcards_literally()
        {
            // The names differ only by the quote, brackets, star and percent; if these were
            // dropped or read as a pattern, "its1.txt" would match "s1" too.
            Sent("admin", LocalFile("it's[1]*%.txt", 10), 2, 2);
            Sent("admin", LocalFile("its1.txt", 10), 2, 2);
            frm_FileManger form = Open<frm_FileManger>("frm_FileManger");
            DataGridView grid = Find<DataGridView>(form, "dgv_files");
            using (new User().Queries("'s[1]*%", false))
            {
                Press(form, "刷新");
                Press(form, "查询");
                Assert.Equal(new[] { "it's[1]*%.txt" }, Column(grid, "file"));
            }
        }

        [Fact]
        public void Sending_stops_without_a_type_a_file_or_a_receiver()
        {
            frm_FileUpLoadManager form = Open<frm_FileUpLoadManager>("frm_FileUpLoadManager");
            string path = LocalFile("a.txt", 10);
            // The first dialog fails for lack of a type, because the type is saved only before the
            // second press. The second dialog fails first for lack of a file, then, after the
            // pick, for lack of a receiver.
            using (User user = new User()
                .Answers<frm_FileUpLoad>(f => { Click(f, "btn_UpLoad"); f.Close(); })
                .Answers<frm_FileUpLoad>(f => { Click(f, "btn_UpLoad"); Click(f, "btn_BrowseFile"); Click(f, "btn_UpLoad"); f.Close(); })
                .Picks(path))
            {
                Press(form, "上传文件");
                service.saveFileType("报告");
                Press(form, "上传文件");
                Assert.Equal(new[] { "请选择文件类型！", "请选择要上传的文件！", "您还没有选择接受对象!" }, user.Messages);
            }
            // None of the refused uploads added a row.
            Assert.Empty(service.getAllFiles().Tables[0].Rows);
        }

        [Fact]
        public void Downloading_needs_a_row_and_a_stored_file()
        {
            string path = LocalFile("a.txt", 10);
            Sent("admin", path, 0, 0);
            // Deleting the stored copy leaves a database row whose file is gone.
            File.Delete((string)service.getAllFiles().Tables[0].Rows[0]["filepath"]);
            Common.UserInfo.UserName = "wangwu";
            frm_FileDownLoadManager form = Open<frm_FileDownLoadManager>("frm_FileDownLoadManager");
            using (User user = new User()
                .Answers<frm_FileDownLoad>(f => { Click(f, "btn_BrowseFile"); Click(f, "btn_SaveFile"); f.Close(); })
                .Picks(Path.Combine(folder, "local")))
            {
                // No rows are loaded yet, so nothing is selected; after 刷新 the row exists but its
                // file is missing.
                Press(form, "下载文件");
                Press(form, "刷新");
                Press(form, "下载文件");
                Assert.Equal(new[] { "请选择要下载的文件！", "您下载的文件不存在，或已被删除，请确认！" }, user.Messages);
            }
            // A refused download leaves the row's downloader list empty and its statue at 0.
            Assert.Equal("", service.getAllFiles().Tables[0].Rows[0]["downLoaders"]);
            Assert.Equal(0, service.getAllFiles().Tables[0].Rows[0]["statue"]);
        }

        [Fact]
        public void A_failed_transfer_is_reported_and_not_recorded()
        {
            service.saveFileType("共享文件");
            string path = LocalFile("a.txt", 10);
            Sent("admin", LocalFile("b.txt", 10), 2, 1);
            string target = Path.Combine(folder, "gone");
            Directory.CreateDirectory(target);
            frm_FileUpLoadManager upload = Open<frm_FileUpLoadManager>("frm_FileUpLoadManager");
            frm_FileDownLoadManager download = Open<frm_FileDownLoadManager>("frm_FileDownLoadManager");
            // Each source or target is picked while it still exists, then deleted just before the
            // transfer, so the failure comes from the copy itself.
            using (User user = new User()
                .Answers<frm_FileUpLoad>(f => { Click(f, "btn_BrowseFile"); File.Delete(path); Click(f, "btn_UpLoad"); f.Close(); })
                .Picks(path)
                .Answers<frm_FileDownLoad>(f => { Click(f, "btn_BrowseFile"); Directory.Delete(target); Click(f, "btn_SaveFile"); f.Close(); })
                .Picks(target))
            {
                Press(upload, "上传文件");
                Press(download, "刷新");
                Press(download, "下载文件");
                Assert.Equal(2, user.Messages.Count);
                Assert.Contains(path, user.Messages[0]);
                Assert.Contains(target, user.Messages[1]);
            }
            // Only the b.txt row exists, so the failed upload stored nothing, and the failed save
            // recorded no downloader.
            DataRow file = service.getAllFiles().Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("", file["downLoaders"]);
            Assert.Equal(0, file["statue"]);
        }
    }
}
