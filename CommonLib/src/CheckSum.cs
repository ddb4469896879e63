namespace CommonLib
{
    internal static class CheckSumExtension
    {
        /// <summary>
        /// Called by settings constructors; an obfuscator's leftover hook that does nothing here.
        /// </summary>
        internal static void CheckSum(this object instance)
        {
        }
    }
}
