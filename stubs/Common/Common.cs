// Stand-in for the host program's Common library, which this add-in does not own: only the members
// that FileCom uses. The host signs a user in and opens the add-in's forms.
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// The base class of the host's forms; a plain Form here.
    /// </summary>
    public class FormEx : Form
    {
    }

    /// <summary>
    /// The signed-in user, set by the host at sign-in.
    /// </summary>
    public class UserInfo
    {
        public static string UserName { get; set; }
    }
}
