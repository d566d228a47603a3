namespace FileCom{
    public class FilePromptManger{
        public void Prompt() { 
            
        }
    }
}
