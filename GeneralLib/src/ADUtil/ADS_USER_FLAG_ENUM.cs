namespace GeneralLib.ADUtil
{
    /// <summary>
    /// Bits of an account's userAccountControl attribute.
    /// </summary>
    [System.Flags]
    public enum ADS_USER_FLAG_ENUM
    {
        ADS_UF_NORMAL_ACCOUNT = 0x0200
    }
}
