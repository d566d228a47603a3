// Stand-in for the file web service and its client FileProxy.FileWebServices.FileServices, which are not
// part of this add-in and cannot be had here. It does the service's work in process: its tables are a
// DataSet kept as XML (FileServices.xml) and the stored files lie in files/, both in the folder named by
// the environment variable FILESERVICES_DIR (by default FileServicesData beside the program). A first
// start begins from seed.xml: the host's users and roles.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;

namespace FileProxy.FileWebServices
{
    public class FileServices : Component
    {
        private static readonly object sync = new object();
        //接收对象的类型：1为角色，2为用户，0为共享
        private const int SharedReceiver = 0, RoleReceiver = 1, UserReceiver = 2;
        private static readonly string[] UpLoadColumns = { "file", "filetype", "statue", "username", "uploaddate", "FileDescription", "filepath", "fileid", "aeskey" };
        private static readonly string[] DownLoadColumns = { "file", "filetype", "statue", "username", "uploaddate", "FileDescription", "id", "filepath", "aeskey" };
        private static readonly string[] AllFilesColumns = { "file", "filetype", "receivers", "downLoaders", "username", "uploaddate", "statue", "id", "filepath" };
        private readonly string folder;

        public FileServices()
        {
            folder = Environment.GetEnvironmentVariable("FILESERVICES_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileServicesData");
            }
            Directory.CreateDirectory(GetSaveFilePath());
        }

        public int getUserIdByUserName(string userName)
        {
            return Use(db => Rows(db, "users").Where(u => (string)u["username"] == userName).Select(u => (int)u["userid"]).FirstOrDefault(), false);
        }

        public DataSet getAllRoles()
        {
            return Use(db => Result(db.Tables["roles"].Copy()), false);
        }

        public DataSet getUserByRole(int roleid)
        {
            return Use(db =>
            {
                DataTable users = db.Tables["users"].Clone();
                foreach (DataRow user in Rows(db, "users").Where(u => InRole(db, (int)u["userid"], roleid)))
                {
                    users.ImportRow(user);
                }
                return Result(users);
            }, false);
        }

        public DataSet getAllFileType()
        {
            return Use(db => Result(db.Tables["filetypes"].Copy()), false);
        }

        public int saveFileType(string fileType)
        {
            return Use(db => { db.Tables["filetypes"].Rows.Add(NextId(db, "filetypes"), fileType); return 1; }, true);
        }

        public int updateFileType(int id, string fileType)
        {
            return Use(db => Update(db, "filetypes", id, "filetype", fileType), true);
        }

        public int deleteFileType(int id)
        {
            return Use(db => Delete(Rows(db, "filetypes").Where(t => (int)t["id"] == id)), true);
        }

        public string GetSaveFilePath()
        {
            return Path.Combine(folder, "files");
        }

        /// <summary>
        /// Stores one uploaded block (FileName, BlockIndex, FileBuffer) among the stored files.
        /// </summary>
        public void SaveFile(FileDBClass block)
        {
            global::FileDBClass.FileDBClass file = new global::FileDBClass.FileDBClass();
            file.FileStorePathFromConfig = GetSaveFilePath();
            file.FileName = block.FileName;
            file.BlockIndex = block.BlockIndex;
            file.FileBuffer = block.FileBuffer;
            file.SaveFile();
        }

        /// <summary>
        /// Records a sent file with status 0 and returns its id.
        /// </summary>
        public int saveFileInfo(FileDBClass info)
        {
            return Use(db =>
            {
                int id = NextId(db, "files");
                db.Tables["files"].Rows.Add(id, info.FileName, info.FileType, 0, info.Uid, info.UpLoadDate, info.FileDescription ?? "", info.FileFullName);
                return id;
            }, true);
        }

        /// <summary>
        /// The id of the newest file of that name, or 0.
        /// </summary>
        public int getFileID(string fileName)
        {
            return Use(db => Rows(db, "files").Where(f => (string)f["file"] == fileName).Select(f => (int)f["id"]).DefaultIfEmpty().Max(), false);
        }

        public int saveFileRole(int fileid, int receiverId, int receiverType)
        {
            return Use(db => { db.Tables["receivers"].Rows.Add(fileid, receiverId, receiverType); return 1; }, true);
        }

        public int SaveSharedFileRole(int fileid)
        {
            return saveFileRole(fileid, 0, SharedReceiver);
        }

        public DataSet getFileInfoByUserUpLoad(int uid)
        {
            return Files(f => (int)f["uid"] == uid, UpLoadColumns);
        }

        public DataSet GetUpLoadQuery(string text, bool exact, int uid)
        {
            return Files(f => (int)f["uid"] == uid && NameMatches(f, text, exact), UpLoadColumns);
        }

        /// <summary>
        /// Removes a file's record with its receivers and downloaders.
        /// </summary>
        public void DelUpLoadedFileRecord(string fileid)
        {
            int id = Convert.ToInt32(fileid);
            Use(db => Delete(Rows(db, "files").Where(f => (int)f["id"] == id)
                .Concat(Rows(db, "receivers").Where(r => (int)r["fileid"] == id))
                .Concat(Rows(db, "downloads").Where(d => (int)d["fileid"] == id))), true);
        }

        /// <summary>
        /// Removes a stored file.
        /// </summary>
        public void DelUpLoadedPhicalFileRecord(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        public DataSet getFileInfoByUserQuery(int userid)
        {
            return Files(f => SentTo(f, userid), DownLoadColumns);
        }

        public DataSet GetFileDownQuery(string text, bool exact, int userid)
        {
            return Files(f => SentTo(f, userid) && NameMatches(f, text, exact), DownLoadColumns);
        }

        public DataSet getFileInfoNoDownLoad(int userid)
        {
            return Files(f => SentTo(f, userid) && !Downloaded(f.Table.DataSet, (int)f["id"], userid), DownLoadColumns);
        }

        /// <summary>
        /// One block of a stored file, or null when the stored file is gone.
        /// </summary>
        public FileDBClass ReadFile(int blockIndex, string fileFullName)
        {
            if (!File.Exists(fileFullName))
            {
                return null;
            }
            global::FileDBClass.FileDBClass file = new global::FileDBClass.FileDBClass();
            file.FileFullName = fileFullName;
            file.ReadFile(blockIndex);
            FileDBClass block = new FileDBClass();
            block.BlockIndex = blockIndex;
            block.FileBuffer = file.FileBuffer;
            block.FileFullName = fileFullName;
            block.FileLength = file.FileLength;
            return block;
        }

        /// <summary>
        /// Records that the user downloaded the file.
        /// </summary>
        public void UpdateFileRole(int fileid, int userid)
        {
            Use(db =>
            {
                if (!Downloaded(db, fileid, userid))
                {
                    db.Tables["downloads"].Rows.Add(fileid, userid);
                }
                return 0;
            }, true);
        }

        public int updateFileStatue(int fileid, int statue)
        {
            return Use(db => Update(db, "files", fileid, "statue", statue), true);
        }

        public DataSet getAllFiles()
        {
            return Files(f => (int)f["statue"] != 2, AllFilesColumns);
        }

        public DataSet getAllDelFiles()
        {
            return Files(f => (int)f["statue"] == 2, AllFilesColumns);
        }

        /// <summary>
        /// Exact or contains, the text taken literally.
        /// </summary>
        private static bool NameMatches(DataRow file, string text, bool exact)
        {
            string name = (string)file["file"];
            return exact ? name == text : name.Contains(text);
        }

        /// <summary>
        /// Not deleted, and sent to the user directly, through one of the user's roles, or shared.
        /// </summary>
        private static bool SentTo(DataRow file, int userid)
        {
            DataSet db = file.Table.DataSet;
            return (int)file["statue"] != 2 && Rows(db, "receivers").Any(r => (int)r["fileid"] == (int)file["id"]
                && ((int)r["receivertype"] == SharedReceiver
                    || (int)r["receivertype"] == UserReceiver && (int)r["receiverid"] == userid
                    || (int)r["receivertype"] == RoleReceiver && InRole(db, userid, (int)r["receiverid"])));
        }

        private static bool Downloaded(DataSet db, int fileid, int userid)
        {
            return Rows(db, "downloads").Any(d => (int)d["fileid"] == fileid && (int)d["userid"] == userid);
        }

        private static bool InRole(DataSet db, int userid, int roleid)
        {
            return Rows(db, "userroles").Any(ur => (int)ur["userid"] == userid && (int)ur["roleid"] == roleid);
        }

        /// <summary>
        /// The files that keep, with the given columns in that order.
        /// </summary>
        private DataSet Files(Func<DataRow, bool> keep, string[] columns)
        {
            return Use(db =>
            {
                DataTable files = db.Tables["files"];
                DataTable result = new DataTable("files");
                foreach (string column in columns)
                {
                    result.Columns.Add(column, column == "fileid" ? typeof(int) : files.Columns.Contains(column) ? files.Columns[column].DataType : typeof(string));
                }
                foreach (DataRow file in files.Rows.Cast<DataRow>().Where(keep))
                {
                    result.Rows.Add(columns.Select(column => Value(db, file, column)).ToArray());
                }
                return Result(result);
            }, false);
        }

        private static object Value(DataSet db, DataRow file, string column)
        {
            switch (column)
            {
                case "fileid":
                    return file["id"];
                case "filetype":
                    return Name(db, "filetypes", "id", (int)file["typeid"], "filetype");
                case "username":
                    return Name(db, "users", "userid", (int)file["uid"], "username");
                case "receivers":
                    return string.Join(",", Rows(db, "receivers").Where(r => (int)r["fileid"] == (int)file["id"]).Select(r =>
                        (int)r["receivertype"] == UserReceiver ? Name(db, "users", "userid", (int)r["receiverid"], "username")
                        : (int)r["receivertype"] == RoleReceiver ? Name(db, "roles", "roleid", (int)r["receiverid"], "rolename")
                        : "共享"));
                case "downLoaders":
                    return string.Join(",", Rows(db, "downloads").Where(d => (int)d["fileid"] == (int)file["id"]).Select(d => Name(db, "users", "userid", (int)d["userid"], "username")));
                case "aeskey":
                    return "";
                default:
                    return file[column];
            }
        }

        /// <summary>
        /// The name in the row of table whose key is id, or "" when there is none.
        /// </summary>
        private static string Name(DataSet db, string table, string key, int id, string name)
        {
            return Rows(db, table).Where(r => (int)r[key] == id).Select(r => (string)r[name]).FirstOrDefault() ?? "";
        }

        private static List<DataRow> Rows(DataSet db, string table)
        {
            return db.Tables[table].Rows.Cast<DataRow>().ToList();
        }

        private static int NextId(DataSet db, string table)
        {
            return Rows(db, table).Select(r => (int)r["id"]).DefaultIfEmpty().Max() + 1;
        }

        private static int Update(DataSet db, string table, int id, string column, object value)
        {
            int count = 0;
            foreach (DataRow row in Rows(db, table).Where(r => (int)r["id"] == id))
            {
                row[column] = value;
                count++;
            }
            return count;
        }

        private static int Delete(IEnumerable<DataRow> rows)
        {
            int count = 0;
            foreach (DataRow row in rows.ToList())
            {
                row.Delete();
                count++;
            }
            return count;
        }

        private static DataSet Result(DataTable table)
        {
            DataSet result = new DataSet();
            result.Tables.Add(table);
            return result;
        }

        /// <summary>
        /// Loads the tables (from seed.xml on a first start), runs work on them and, when it
        /// changes them, saves them.
        /// </summary>
        private T Use<T>(Func<DataSet, T> work, bool save)
        {
            string dataFile = Path.Combine(folder, "FileServices.xml");
            lock (sync)
            {
                DataSet db = new DataSet("FileServices");
                Table(db, "users", "userid", typeof(int), "username", typeof(string));
                Table(db, "roles", "roleid", typeof(int), "rolename", typeof(string));
                Table(db, "userroles", "userid", typeof(int), "roleid", typeof(int));
                Table(db, "filetypes", "id", typeof(int), "filetype", typeof(string));
                Table(db, "files", "id", typeof(int), "file", typeof(string), "typeid", typeof(int), "statue", typeof(int),
                    "uid", typeof(int), "uploaddate", typeof(DateTime), "FileDescription", typeof(string), "filepath", typeof(string));
                Table(db, "receivers", "fileid", typeof(int), "receiverid", typeof(int), "receivertype", typeof(int));
                Table(db, "downloads", "fileid", typeof(int), "userid", typeof(int));
                using (Stream data = File.Exists(dataFile) ? File.OpenRead(dataFile) : typeof(FileServices).Assembly.GetManifestResourceStream("FileProxy.seed.xml"))
                {
                    db.ReadXml(data, XmlReadMode.IgnoreSchema);
                }
                T result = work(db);
                if (save)
                {
                    db.AcceptChanges();
                    db.WriteXml(dataFile);
                }
                return result;
            }
        }

        private static void Table(DataSet db, string name, params object[] columns)
        {
            DataTable table = db.Tables.Add(name);
            for (int i = 0; i < columns.Length; i += 2)
            {
                table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }
        }
    }
}
