using System;
using System.IO;

namespace FileDBClass
{
    /// <summary>
    /// 文件分块读写：每块131072字节。上传时按块读出FileFullName，下载时按块写入
    /// FileStorePathFromConfig目录下的FileName。
    /// </summary>
    public class FileDBClass
    {
        public const int BlockSize = 131072;

        //要读取的文件的完整路径
        public string FileFullName { get; set; }
        //保存时的文件名
        public string FileName { get; set; }
        //保存文件的目录
        public string FileStorePathFromConfig { get; set; }
        public long FileLength { get; set; }
        //尚未传送的字节数
        public long FileReadLength { get; set; }
        public int BlockIndex { get; set; }
        public byte[] FileBuffer { get; set; }
        public DateTime UpLoadDate { get; set; }

        /// <summary>
        /// Reads block blockIndex of FileFullName into FileBuffer, which holds exactly the bytes
        /// read (the last block is short), and sets FileLength to the file's length.
        /// </summary>
        public void ReadFile(int blockIndex)
        {
            using (FileStream stream = new FileStream(FileFullName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                FileLength = stream.Length;
                long offset = (long)blockIndex * BlockSize;
                stream.Seek(offset, SeekOrigin.Begin);
                FileBuffer = new BinaryReader(stream).ReadBytes((int)Math.Max(0, Math.Min(BlockSize, FileLength - offset)));
            }
        }

        /// <summary>
        /// Writes FileBuffer as block BlockIndex of FileName in FileStorePathFromConfig; block 0
        /// starts the file afresh.
        /// </summary>
        public void SaveFile()
        {
            string path = Path.Combine(FileStorePathFromConfig, FileName);
            using (FileStream stream = new FileStream(path, BlockIndex == 0 ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.Write))
            {
                stream.Seek((long)BlockIndex * BlockSize, SeekOrigin.Begin);
                stream.Write(FileBuffer, 0, FileBuffer.Length);
            }
        }
    }
}
