// The start: does the host program's part and no more. Host.exe USER FORM signs USER in, shows the
// new-file prompt and runs the add-in form named FORM.
using System;
using System.Windows.Forms;
using FileCom;

namespace Host
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Common.UserInfo.UserName = args[0];
            new FilePromptManger().Prompt();
            Application.Run(FileFactory.CreateAddInsControl(args[1]));
        }
    }
}
