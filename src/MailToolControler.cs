/*
 * Declares an empty class that has only a parameterless constructor and holds no state.
 */
using System.Windows.Forms;
namespace FileCom
{
    class MailToolControler
    {

        public MailToolControler()
        {}

    }
}
