/*
 * Declares two public callback signatures that take string arguments.
 */
using System.Net.Sockets;

namespace Service
{
    public delegate void requestNewsEvent(string name);

    public delegate void CodeFileEvent(string name, string other, string hardisk);
}
