/*
 * Each test drives one add-in form the way a user would. A scripted User object supplies dialog
 * answers, message-box replies, query text and picked paths, and each test then checks both the
 * form's grid and the service's tables. Data is seeded through the service directly, and
 * Common.UserInfo.UserName switches who is signed in before a form opens. The expectations rely on
 * the seed data, which the tests show as user 1 admin, 2 zhangsan and 3 lisi, with role 3 named
 * 财务部.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileCom.Tests
{
    /// <summary>
    /// One test for each job of shared/JOBS.md, in its order.
    /// </summary>
    public class JobTests : FormTest
    {
        [Fact]
        public void Opens_the_add_in_forms_by_name_in_any_case()
        {
            Assert.IsType<frm_FileTypeManager>(FileFactory.CreateAddInsControl("frm_FileTypeManager"));
            Assert.IsType<frm_FileDownLoadManager>(FileFactory.CreateAddInsControl("FRM_FILEDOWNLOADMANAGER"));
            Assert.IsType<frm_FileManger>(FileFactory.CreateAddInsControl("Frm_FileManger"));
            Assert.IsType<frm_FileMessage>(FileFactory.CreateAddInsControl("frm_filemessage"));
            Assert.IsType<frm_FileUpLoadManager>(FileFactory.CreateAddInsControl("frm_FileUpLoadManager"));
            Assert.Null(FileFactory.CreateAddInsControl("frm_Unknown"));
        }

        [Fact]
        public void Keeps_the_file_types()
        {
            frm_FileTypeManager form = Open<frm_FileTypeManager>("frm_FileTypeManager");
            DataGridView grid = Find<DataGridView>(form, "dgv_FileTypes");
            // The first frm_AddFileType answer serves 新增, and the second serves 编辑, where it
            // checks that the dialog opens filled with the chosen row's type. The Yes reply goes
            // to the delete confirmation.
            using (User user = new User()
                .Answers<frm_AddFileType>(f => { Find<TextBox>(f, "txt_FileType").Text = "合同"; Click(f, "btn_OK"); })
                .Answers<frm_AddFileType>(f =>
                {
                    Assert.Equal("合同", Find<TextBox>(f, "txt_FileType").Text);
                    Find<TextBox>(f, "txt_FileType").Text = "报告";
                    Click(f, "btn_OK");
                })
                .Says(DialogResult.Yes))
            {
                Press(form, "新增");
                Assert.Equal(new[] { "合同" }, Column(grid, "filetype"));
                Choose(grid, 0);
                Press(form, "编辑");
                Assert.Equal(new[] { "报告" }, Column(grid, "filetype"));
                // This type is added behind the form's back, so it appears only after 刷新. It lists
                // after 报告 because its id is higher.
                service.saveFileType("通知");
                Press(form, "刷新");
                Assert.Equal(new[] { "报告", "通知" }, Column(grid, "filetype"));
                Choose(grid, 0);
                Press(form, "删除");
                Assert.Equal(new[] { "通知" }, Column(grid, "filetype"));
                // The messages must appear in this order: two saves, the confirmation naming the
                // chosen type, and the deletion.
                Assert.Equal(new[] { "保存成功！", "保存成功！", "确定要删除“报告”文件类型吗？", "删除成功" }, user.Messages);
            }
        }

        [Fact]
        public void Searches_the_file_types_exact_when_checked_else_contains()
        {
            service.saveFileType("报告");
            service.saveFileType("月度报告");
            service.saveFileType("合同");
            // The brackets and asterisk check that the search text is taken literally. As a
            // contains search, "[草稿]*" is expected to match only this name.
            service.saveFileType("合同[草稿]*");
            frm_FileTypeManager form = Open<frm_FileTypeManager>("frm_FileTypeManager");
            DataGridView grid = Find<DataGridView>(form, "dgv_FileTypes");
            // The three query answers are used by the three 查询 presses in turn: exact "报告", then
            // contains "报告", then contains "[草稿]*".
            using (new User().Queries("报告", true).Queries("报告", false).Queries("[草稿]*", false))
            {
                Press(form, "刷新");
                Press(form, "查询");
                Assert.Equal(new[] { "报告" }, Column(grid, "filetype"));
                Press(form, "查询");
                Assert.Equal(new[] { "报告", "月度报告" }, Column(grid, "filetype"));
                Press(form, "查询");
                Assert.Equal(new[] { "合同[草稿]*" }, Column(grid, "filetype"));
            }
        }

        [Fact]
        public void Sends_a_file_in_blocks_to_users_and_roles()
        {
            service.saveFileType("报告");
            // A file of 300000 bytes needs three blocks of 131072, so the upload crosses block
            // boundaries.
            string path = LocalFile("季度报告.docx", 300000);
            frm_FileUpLoadManager form = Open<frm_FileUpLoadManager>("frm_FileUpLoadManager");
            using (User user = new User()
                .Answers<frm_FileUpLoad>(f =>
                {
                    Click(f, "btn_BrowseFile");
                    // 办公室 is added, then 财务部 is only selected and never added, so the receivers
                    // end up as wangwu and 办公室 and never include 财务部.
                    Choose(Find<ListBox>(f, "lb_RoleName"), "办公室");
                    Click(f, "btn_roleadd");
                    Choose(Find<ListBox>(f, "lb_RoleName"), "财务部");
                    Choose(Find<ListBox>(f, "lb_UserName"), "wangwu");
                    Click(f, "btn_useradd");
                    Click(f, "btn_UpLoad");
                    f.Close();
                })
                .Picks(path))
            {
                Press(form, "上传文件");
                Assert.Equal(new[] { "文件上传完毕!" }, user.Messages);
            }
            DataRow file = service.getAllFiles().Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("季度报告.docx", file["file"]);
            Assert.Equal("wangwu,办公室", file["receivers"]);
            // The stored file must match the local one byte for byte after the block-wise upload.
            Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes((string)file["filepath"]));
            // User 2 receives the file through the 办公室 role; admin, user 1, has no route to it.
            Assert.Equal(new[] { "季度报告.docx" }, service.getFileInfoByUserQuery(2).Tables[0].Rows.Cast<DataRow>().Select(r => r["file"]));
            Assert.Empty(service.getFileInfoByUserQuery(1).Tables[0].Rows);
        }

        [Fact]
        public void Shares_a_file_with_every_user()
        {
            service.saveFileType("共享文件");
            string path = LocalFile("制度.pdf", 1000);
            frm_FileUpLoadManager form = Open<frm_FileUpLoadManager>("frm_FileUpLoadManager");
            // No receiver is chosen, so the upload is expected to be recorded as shared.
            using (new User().Answers<frm_FileUpLoad>(f => { Click(f, "btn_BrowseFile"); Click(f, "btn_UpLoad"); f.Close(); }).Picks(path))
            {
                Press(form, "上传文件");
            }
            Assert.Equal("共享", service.getAllFiles().Tables[0].Rows[0]["receivers"]);
            // A shared file must reach each of the seeded users 1 to 4.
            foreach (int user in new[] { 1, 2, 3, 4 })
            {
                Assert.Equal("制度.pdf", service.getFileInfoByUserQuery(user).Tables[0].Rows.Cast<DataRow>().Single()["file"]);
            }
        }

        [Fact]
        public void Lists_searches_and_deletes_my_uploads()
        {
            // admin sends a.txt and b.txt to user 2, and zhangsan sends c.txt to admin, which must
            // not appear among admin's uploads.
            int first = Sent("admin", LocalFile("a.txt", 10), 2, 2);
            Sent("admin", LocalFile("b.txt", 10), 2, 2);
            Sent("zhangsan", LocalFile("c.txt", 10), 2, 1);
            // Row 0 of admin's uploads is a.txt, the lowest id; its stored path is checked again
            // after the delete.
            string stored = (string)service.getFileInfoByUserUpLoad(1).Tables[0].Rows[0]["filepath"];
            frm_FileUpLoadManager form = Open<frm_FileUpLoadManager>("frm_FileUpLoadManager");
            DataGridView grid = Find<DataGridView>(form, "dgv_UpLoadFiles");
            using (new User().Queries("b", false).Says(DialogResult.Yes))
            {
                Press(form, "刷新");
                Assert.Equal(new[] { "a.txt", "b.txt" }, Column(grid, "file"));
                // The uid column shows the uploader's name, not the number.
                Assert.Equal(new[] { "admin", "admin" }, Column(grid, "uid"));
                Press(form, "查询");
                Assert.Equal(new[] { "b.txt" }, Column(grid, "file"));
                Press(form, "刷新");
                // After 刷新 the grid holds both files again, so row 0 is a.txt.
                Choose(grid, 0);
                Press(form, "删除");
            }
            Assert.Equal(new[] { "b.txt" }, Column(grid, "file"));
            Assert.False(File.Exists(stored));
            // Deleting an upload removes its record and its receivers, so user 2 no longer sees
            // it.
            Assert.DoesNotContain(first, service.getFileInfoByUserQuery(2).Tables[0].Rows.Cast<DataRow>().Select(r => (int)r["id"]));
        }

        [Fact]
        public void Downloads_a_file_sent_to_me()
        {
            string path = LocalFile("预算.xlsx", 300000);
            // 预算.xlsx and other.txt go to role 2, which zhangsan holds. not-mine.txt goes to user
            // 4 and must stay hidden.
            int id = Sent("admin", path, 1, 2);
            Sent("admin", LocalFile("other.txt", 10), 1, 2);
            Sent("admin", LocalFile("not-mine.txt", 10), 2, 4);
            // The user is switched before the form opens, so the form lists zhangsan's files.
            Common.UserInfo.UserName = "zhangsan";
            string target = Path.Combine(folder, "downloads");
            Directory.CreateDirectory(target);
            frm_FileDownLoadManager form = Open<frm_FileDownLoadManager>("frm_FileDownLoadManager");
            DataGridView grid = Find<DataGridView>(form, "dbv_DownFiles");
            using (User user = new User().Queries("预算", false)
                .Answers<frm_FileDownLoad>(f =>
                {
                    Click(f, "btn_BrowseFile");
                    Click(f, "btn_SaveFile");
                    f.Close();
                })
                .Picks(target))
            {
                Press(form, "刷新");
                // The download grid names its file column "File", unlike the other grids' "file".
                Assert.Equal(new[] { "预算.xlsx", "other.txt" }, Column(grid, "File"));
                Press(form, "查询");
                Assert.Equal(new[] { "预算.xlsx" }, Column(grid, "File"));
                Choose(grid, 0);
                Press(form, "下载文件");
                Assert.Equal(new[] { "文件下载成功！" }, user.Messages);
            }
            Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(Path.Combine(target, "预算.xlsx")));
            DataRow file = service.getAllFiles().Tables[0].Rows.Cast<DataRow>().Single(r => (int)r["id"] == id);
            Assert.Equal("zhangsan", file["downLoaders"]);
            // A download records zhangsan among the downloaders and sets the file's status to 1.
            Assert.Equal(1, file["statue"]);
        }

        [Fact]
        public void Prompts_the_files_not_yet_downloaded()
        {
            string path = LocalFile("通知.doc", 2000);
            // The file goes to lisi directly as user 3, so it waits as not yet downloaded when
            // lisi signs in.
            Sent("admin", path, 2, 3);
            Common.UserInfo.UserName = "lisi";
            string target = Path.Combine(folder, "downloads");
            Directory.CreateDirectory(target);
            using (new User()
                .Answers<frm_FileMessage>(f =>
                {
                    DataGridView grid = Find<DataGridView>(f, "dgv_DownFiles");
                    Assert.Equal(new[] { "通知.doc" }, Column(grid, "file"));
                    // A double-click on the prompt's grid is expected to open frm_FileDownLoad for
                    // that file.
                    Raise(grid, "OnDoubleClick", EventArgs.Empty);
                    f.Close();
                })
                .Answers<frm_FileDownLoad>(f => { Click(f, "btn_BrowseFile"); Click(f, "btn_SaveFile"); f.Close(); })
                .Picks(target))
            {
                new FilePromptManger().Prompt();
            }
            Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(Path.Combine(target, "通知.doc")));
            // Run again with nothing scripted: the file now counts as downloaded, so this prompt
            // is expected to have nothing to show.
            new FilePromptManger().Prompt();
        }

        [Fact]
        public void Administers_all_files()
        {
            int kept = Sent("admin", LocalFile("keep.txt", 10), 2, 2);
            int gone = Sent("zhangsan", LocalFile("gone.txt", 10), 1, 3);
            // This records that user 2 downloaded keep.txt, which the DownLoader column must then
            // show.
            service.UpdateFileRole(kept, 2);
            // Row 1 of getAllFiles is gone.txt, the higher id; its stored path is checked after
            // the delete.
            string stored = (string)service.getAllFiles().Tables[0].Rows[1]["filepath"];
            frm_FileManger form = Open<frm_FileManger>("frm_FileManger");
            DataGridView grid = Find<DataGridView>(form, "dgv_files");
            // Yes answers the delete confirmation, and the exact query "keep.txt" serves the later
            // 查询.
            using (new User().Says(DialogResult.Yes).Queries("keep.txt", true))
            {
                Press(form, "刷新");
                Assert.Equal(new[] { "keep.txt", "gone.txt" }, Column(grid, "file"));
                Assert.Equal(new[] { "zhangsan", "财务部" }, Column(grid, "Receiver"));
                Assert.Equal(new[] { "zhangsan", "" }, Column(grid, "DownLoader"));
                Choose(grid, 1);
                // Deleting here sets status 2 and removes the stored file, so gone.txt leaves the
                // main list and appears under 已删除文件.
                Press(form, "删除");
                Assert.Equal(new[] { "keep.txt" }, Column(grid, "file"));
                Assert.False(File.Exists(stored));
                Press(form, "已删除文件");
                Assert.Equal(new[] { "gone.txt" }, Column(grid, "file"));
                Assert.Equal(new[] { "2" }, Column(grid, "statue"));
                Press(form, "刷新");
                Press(form, "查询");
                Assert.Equal(new[] { "keep.txt" }, Column(grid, "file"));
            }
        }
    }
}
