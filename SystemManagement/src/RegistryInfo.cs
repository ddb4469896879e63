/*
 * Declares an empty internal class with no members.
 */
using System.Management;
using CommonLib;

namespace SystemManagement
{
    internal class RegistryInfo
    {
    }
}
