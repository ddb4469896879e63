namespace SystemManagement
{
    /// <summary>
    /// Start modes a service can be set to; each member name is the text Win32_Service.ChangeStartMode takes.
    /// </summary>
    public enum StartMode
    {
        Boot,
        System,
        Automatic,
        Manual,
        Disabled
    }
}
