// Stand-in for the file web service (see FileServices.cs): the service's data type, one file block
// or one file's record as the forms hand it over.
using System;

namespace FileProxy.FileWebServices
{
    public class FileDBClass
    {
        public long FileLength { get; set; }
        public int BlockIndex { get; set; }
        public string FileName { get; set; }
        public byte[] FileBuffer { get; set; }
        public string FileFullName { get; set; }
        public int FileType { get; set; }
        public int Uid { get; set; }
        public DateTime UpLoadDate { get; set; }
        public string FileDescription { get; set; }
    }
}
