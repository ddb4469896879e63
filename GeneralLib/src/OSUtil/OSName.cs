namespace GeneralLib.OSUtil
{
    public enum OSName
    {
        Unknown,
        WindowsXp,
        Vista,
        Windows7,
        Windows8,
        Server2003,
        Server2008
    }
}
