namespace GeneralLib.WebServerUtil
{
    /// <summary>
    /// The .NET runtime of an application pool: V4 is v4.0, V2 is v2.0.
    /// </summary>
    public enum IISAppPoolVersion
    {
        V2,
        V4
    }
}
