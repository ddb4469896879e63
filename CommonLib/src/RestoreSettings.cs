/*
 * Restore settings held in public fields; the constructor sets defaults so callers can read them
 * before assigning anything.
 */
using System;

namespace CommonLib
{
    public class RestoreSettings
    {
        public string AlwaysRestoreContainer;
        
        public bool AlwaysRestoreToDefaultContainer;

        public string UseThisContainerWhenLKPNotAvail;
        public RestoreOptions RestoreOption;
        public bool RestoreChildObjectsForContainer;


        public RestoreSettings()
        {
            try
            {
                // Both container-name strings start empty rather than null, while RestoreOption
                // and AlwaysRestoreToDefaultContainer stay at their type defaults.
                AlwaysRestoreContainer = string.Empty;
                RestoreChildObjectsForContainer = true;
                UseThisContainerWhenLKPNotAvail = string.Empty;
            }
            catch (Exception)
            {
                throw;
            }
            
        }
    }
}
