/*
 * Declares an empty class that only imports directory and management namespaces.
 */
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Management;
using GeneralLib;

namespace SELNELIAService
{
    public class ComputerUtility
    {
    }
}
