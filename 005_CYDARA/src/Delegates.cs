/*
 * Declares the delegate types this program's forms use for callbacks and events.
 */
using System.Windows.Forms;
using DBUtil;

namespace CYDARA
{
    public delegate void setPopFormEvent(string account);

    public delegate void LoginEvent(object sender, LoginEventArgs e);

    public delegate void CodeFileEvent(string path);
}
