// Stand-in for the framework's System.DirectoryServices.DirectoryServicesCOMException: the error an
// LDAP operation of the stand-in reports, with the server's own message as ExtendedErrorMessage.
using System.Runtime.InteropServices;

namespace System.DirectoryServices
{
    [Serializable]
    public class DirectoryServicesCOMException : COMException
    {
        public DirectoryServicesCOMException() { }

        internal DirectoryServicesCOMException(string message, int errorCode, string extendedMessage) : base(message, errorCode)
        {
            ExtendedErrorMessage = extendedMessage;
        }

        public string ExtendedErrorMessage { get; private set; }
    }
}
