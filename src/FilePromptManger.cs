/*
 * Prompt opens frm_FileMessage as a modal dialog and returns when it closes.
 */
namespace FileCom{
    public class FilePromptManger{
        public void Prompt() { 
            new frm_FileMessage().ShowDialog();
        }
    }
}
