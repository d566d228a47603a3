/*
 * Maps a form name, compared without regard to case, to a new instance of the matching FormEx
 * subclass, and returns null for any name it does not know.
 */
using System;
using Common;

namespace FileCom
{
    public class FileFactory
    {

        public static FormEx CreateAddInsControl(string type)
        {
            // ToUpper lets "frm_FileManger" and "FRM_FILEMANGER" both match; a null type throws
            // here.
            switch (type.ToUpper())
            { 
                case "FRM_FILETYPEMANAGER":
                    return new frm_FileTypeManager();
                case "FRM_FILEDOWNLOADMANAGER":
                    return new frm_FileDownLoadManager();
                case "FRM_FILEMANGER":
                    return new frm_FileManger();
                case "FRM_FILEMESSAGE":
                    return new frm_FileMessage();
                case "FRM_FILEUPLOADMANAGER":
                    return new frm_FileUpLoadManager ();
                default:
                    return null;
            }
        }
    }
}
