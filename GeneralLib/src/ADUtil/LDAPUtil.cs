namespace GeneralLib.ADUtil
{
    /// <summary>
    /// LDAP utility
    /// </summary>
    public class LDAPUtil
    {
    }
}
