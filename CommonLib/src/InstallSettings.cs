/*
 * Holds public install fields, left at their defaults; the constructor only calls CheckSum on the
 * new instance.
 */
using System;

namespace CommonLib
{
    public class InstallSettings
    {
        public string InstalledMachine;
        public string InstalledVersion;
        public string InstalledPath;
        public DateTime ServerDateTime;
        public string InstalledAccount;


        public  InstallSettings()
        {
            this.CheckSum();
        }
    }
}
