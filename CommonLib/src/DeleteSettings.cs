/*
 * Settings for a delete operation; the constructor turns on container deletion and leaves
 * DeleteOption at its enum default.
 */
using System;

namespace CommonLib
{
    public class DeleteSettings
    {
        public DeleteOptions DeleteOption;
        public bool AllowToDeleteContainers;

        public DeleteSettings()
        {
            try
            {
                AllowToDeleteContainers = true;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
