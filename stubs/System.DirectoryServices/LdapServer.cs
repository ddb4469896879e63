// Stand-in for the framework's System.DirectoryServices (ADSI) under Mono: the LDAP plumbing behind
// DirectoryEntry, DirectorySearcher and the ActiveDirectory classes, handed to Mono's Novell.Directory.Ldap.
// This machine's domain is named by environment variables, as a Windows machine's membership would be:
//   ADNM_DOMAIN             DNS name of the domain this machine belongs to (unset: it belongs to none)
//   ADNM_DOMAIN_CONTROLLER  domain controller for serverless paths (LDAP://DC=...); default ADNM_DOMAIN
//   ADNM_DOMAIN_USER, ADNM_DOMAIN_PASSWORD  the logged-on user, used where no user name is given
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    /// <summary>A parsed ADsPath: provider, server (null when serverless), port and DN.</summary>
    internal sealed class AdsPath
    {
        public string Provider;
        public string Server;
        public int Port = 389;
        public string Dn = string.Empty;

        public static AdsPath Parse(string path)
        {
            var p = new AdsPath();
            int i = (path ?? string.Empty).IndexOf("://", StringComparison.Ordinal);
            if (i < 0)
                throw LdapServer.UnknownProvider();
            p.Provider = path.Substring(0, i).ToUpperInvariant();
            string rest = path.Substring(i + 3);
            int slash = rest.IndexOf('/');
            string first = slash < 0 ? rest : rest.Substring(0, slash);
            // A first part without '=' names the server: LDAP://server/DN, LDAP://server, LDAP://DN.
            if (first.Length > 0 && first.IndexOf('=') < 0 && !first.StartsWith("<"))
            {
                p.Server = first;
                p.Dn = slash < 0 ? string.Empty : rest.Substring(slash + 1);
                int colon = first.LastIndexOf(':');
                if (colon > 0)
                {
                    p.Server = first.Substring(0, colon);
                    p.Port = int.Parse(first.Substring(colon + 1), CultureInfo.InvariantCulture);
                }
            }
            else
                p.Dn = rest;
            p.Dn = p.Dn.Replace("\\/", "/");
            return p;
        }

        /// <summary>The path of another object on the same server.</summary>
        public string PathOf(string dn)
        {
            return Provider + "://" + (Server == null ? string.Empty : (Port == 389 ? Server : Server + ":" + Port) + "/") + dn;
        }
    }

    /// <summary>
    /// One bound LDAP connection. Connections stay open and are shared by server and account: disconnecting one lets
    /// Novell's reader thread meet a disposed stream now and then, which ends the whole process under Mono.
    /// </summary>
    internal sealed class LdapServer : IDisposable
    {
        public readonly LdapConnection Connection = new LdapConnection();
        public readonly string Host;

        static readonly Dictionary<string, LdapServer> open = new Dictionary<string, LdapServer>();
        static readonly Dictionary<string, Dictionary<string, string>> syntaxes = new Dictionary<string, Dictionary<string, string>>();

        LdapServer(string host) { Host = host; }

        public static string CurrentDomain { get { return Environment.GetEnvironmentVariable("ADNM_DOMAIN"); } }

        /// <summary>The domain controller that serverless paths go to.</summary>
        public static string DefaultServer
        {
            get
            {
                if (string.IsNullOrEmpty(CurrentDomain))
                    throw new DirectoryServicesCOMException("The specified domain either does not exist or could not be contacted.", unchecked((int)0x8007054B), null);
                string dc = Environment.GetEnvironmentVariable("ADNM_DOMAIN_CONTROLLER");
                return string.IsNullOrEmpty(dc) ? CurrentDomain : dc;
            }
        }

        /// <summary>Connects to the path's server and binds as the given user (the logged-on user when none).</summary>
        public static LdapServer Open(AdsPath path, string user, string password)
        {
            if (path.Provider != "LDAP")
                throw UnknownProvider();
            if (string.IsNullOrEmpty(user))
            {
                user = Environment.GetEnvironmentVariable("ADNM_DOMAIN_USER");
                password = Environment.GetEnvironmentVariable("ADNM_DOMAIN_PASSWORD");
            }
            string host = path.Server ?? DefaultServer;
            string key = host + ":" + path.Port + "|" + user + "|" + password;
            LdapServer s;
            lock (open)
            {
                if (open.TryGetValue(key, out s) && s.Connection.Connected)
                    return s;
            }
            s = new LdapServer(host);
            try
            {
                s.Connection.Connect(s.Host, path.Port);
                // A bare account name is taken in the domain of the path, as Windows' Negotiate does.
                if (!string.IsNullOrEmpty(user) && user.IndexOfAny(new[] { '@', '\\', '=' }) < 0)
                    user = user + "@" + DnsName(path.Dn.Contains("DC=") ? path.Dn : s.RootDse("defaultNamingContext"));
                s.Connection.Bind(LdapConnection.Ldap_V3, user ?? string.Empty, password ?? string.Empty);
            }
            catch (LdapException e)
            {
                try { s.Connection.Disconnect(); } catch (LdapException) { }
                throw Error(e);
            }
            lock (open)
                open[key] = s;
            return s;
        }

        /// <summary>The connection stays open for the next entry of the same server and account.</summary>
        public void Dispose()
        {
        }

        /// <summary>Reads one attribute of the server's RootDSE.</summary>
        public string RootDse(string attribute)
        {
            LdapAttribute a = Connection.Read(string.Empty, new[] { attribute }).getAttribute(attribute);
            return a == null ? string.Empty : a.StringValue;
        }

        /// <summary>"DC=adnm,DC=test" (or any DN ending so) gives "adnm.test".</summary>
        public static string DnsName(string dn)
        {
            var parts = new List<string>();
            foreach (string rdn in dn.Split(','))
                if (rdn.Trim().StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
                    parts.Add(rdn.Trim().Substring(3));
            return string.Join(".", parts.ToArray());
        }

        /// <summary>Searches with paging (pageSize &gt; 0) and the given extra controls; skips referrals.</summary>
        public List<LdapEntry> Search(string baseDn, int scope, string filter, string[] attrs, int pageSize, int sizeLimit, params LdapControl[] controls)
        {
            var found = new List<LdapEntry>();
            byte[] cookie = new byte[0];
            do
            {
                var cons = new LdapSearchConstraints { MaxResults = sizeLimit, ReferralFollowing = false };
                var all = new List<LdapControl>(controls);
                if (pageSize > 0)
                    all.Add(new LdapControl("1.2.840.113556.1.4.319", false, ToSbytes(Ber.Sequence(Ber.Integer(pageSize), Ber.OctetString(cookie)))));
                if (all.Count > 0)
                    cons.setControls(all.ToArray());
                LdapSearchResults results = Connection.Search(baseDn, scope, filter, attrs, false, cons);
                try
                {
                    while (results.hasMore())
                    {
                        try { found.Add(results.next()); }
                        catch (LdapReferralException) { }
                    }
                }
                catch (LdapException e)
                {
                    // Without paging the server's (or FindOne's) size limit ends the results, as in ADSI.
                    if (e.ResultCode != LdapException.SIZE_LIMIT_EXCEEDED)
                        throw;
                    break;
                }
                cookie = new byte[0];
                if (pageSize > 0 && results.ResponseControls != null)
                    foreach (LdapControl c in results.ResponseControls)
                        if (c.ID == "1.2.840.113556.1.4.319")
                            cookie = Ber.PagedCookie(ToBytes(c.getValue()));
            } while (cookie.Length > 0);
            return found;
        }

        /// <summary>Attribute syntax (attributeSyntax OID) of each attribute in the server's schema.</summary>
        Dictionary<string, string> Syntaxes()
        {
            lock (syntaxes)
            {
                Dictionary<string, string> map;
                if (!syntaxes.TryGetValue(Host, out map))
                {
                    map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (LdapEntry e in Search(RootDse("schemaNamingContext"), LdapConnection.SCOPE_ONE, "(objectClass=attributeSchema)",
                        new[] { "lDAPDisplayName", "attributeSyntax" }, 1000, 0))
                        map[e.getAttribute("lDAPDisplayName").StringValue] = e.getAttribute("attributeSyntax").StringValue;
                    syntaxes[Host] = map;
                }
                return map;
            }
        }

        /// <summary>The values of an attribute as ADSI gives them: bool, int, long, byte[], DateTime or string.</summary>
        public object[] Values(LdapAttribute attribute)
        {
            string syntax;
            Syntaxes().TryGetValue(attribute.getBaseName(), out syntax);
            sbyte[][] raw = attribute.ByteValueArray;
            var values = new object[raw.Length];
            for (int i = 0; i < raw.Length; i++)
            {
                byte[] bytes = ToBytes(raw[i]);
                string text = Encoding.UTF8.GetString(bytes);
                switch (syntax)
                {
                    case "2.5.5.8": values[i] = text == "TRUE"; break;
                    case "2.5.5.9": values[i] = unchecked((int)long.Parse(text, CultureInfo.InvariantCulture)); break;
                    case "2.5.5.16": values[i] = long.Parse(text, CultureInfo.InvariantCulture); break;
                    case "2.5.5.10":
                    case "2.5.5.15":
                    case "2.5.5.17": values[i] = bytes; break;
                    case "2.5.5.11":
                        values[i] = DateTime.ParseExact(text, new[] { "yyyyMMddHHmmss.0Z", "yyyyMMddHHmmss.fZ", "yyMMddHHmmssZ" },
                            CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                        break;
                    default: values[i] = text; break;
                }
            }
            return values;
        }

        /// <summary>An LDAP attribute holding the given values in their LDAP form.</summary>
        public static LdapAttribute Attribute(string name, System.Collections.IEnumerable values)
        {
            var attribute = new LdapAttribute(name);
            foreach (object v in values)
            {
                if (v is byte[])
                    attribute.addValue(ToSbytes((byte[])v));
                else if (v is bool)
                    attribute.addValue((bool)v ? "TRUE" : "FALSE");
                else if (v is DateTime)
                    attribute.addValue(((DateTime)v).ToUniversalTime().ToString("yyyyMMddHHmmss.0Z", CultureInfo.InvariantCulture));
                else if (v is IFormattable)
                    attribute.addValue(((IFormattable)v).ToString(null, CultureInfo.InvariantCulture));
                else
                    attribute.addValue(v.ToString());
            }
            return attribute;
        }

        public static byte[] ToBytes(sbyte[] s)
        {
            var b = new byte[s.Length];
            Buffer.BlockCopy(s, 0, b, 0, s.Length);
            return b;
        }

        public static sbyte[] ToSbytes(byte[] b)
        {
            var s = new sbyte[b.Length];
            Buffer.BlockCopy(b, 0, s, 0, b.Length);
            return s;
        }

        /// <summary>The error ADSI reports for an LDAP failure.</summary>
        public static Exception Error(LdapException e)
        {
            int code;
            string message;
            switch (e.ResultCode)
            {
                case 81: // SERVER_DOWN
                case 91: // CONNECT_ERROR
                    code = unchecked((int)0x8007203A); message = "The server is not operational."; break;
                case 49: // INVALID_CREDENTIALS
                    code = unchecked((int)0x8007052E); message = "The user name or password is incorrect."; break;
                case 32: // NO_SUCH_OBJECT
                    code = unchecked((int)0x80072030); message = "There is no such object on the server."; break;
                default:
                    code = unchecked((int)0x80072000 + e.ResultCode); message = e.Message; break;
            }
            return new DirectoryServicesCOMException(message, code, e.LdapErrorMessage);
        }

        /// <summary>What ADSI reports for a provider it lacks (IIS:// without IIS, for one).</summary>
        public static Exception UnknownProvider()
        {
            return new COMException("Unknown error (0x80005000)", unchecked((int)0x80005000));
        }
    }

    /// <summary>The little BER the paged-results, SD-flags and tree-delete controls need.</summary>
    internal static class Ber
    {
        static byte[] Tlv(byte tag, byte[] content)
        {
            var b = new List<byte> { tag };
            if (content.Length < 128)
                b.Add((byte)content.Length);
            else
            {
                byte[] len = BitConverter.GetBytes(content.Length);
                Array.Reverse(len);
                int skip = 0;
                while (len[skip] == 0) skip++;
                b.Add((byte)(0x80 | (4 - skip)));
                for (int i = skip; i < 4; i++) b.Add(len[i]);
            }
            b.AddRange(content);
            return b.ToArray();
        }

        public static byte[] Integer(int value)
        {
            byte[] v = BitConverter.GetBytes(value);
            Array.Reverse(v);
            int skip = 0;
            while (skip < 3 && ((v[skip] == 0 && v[skip + 1] < 0x80) || (v[skip] == 0xff && v[skip + 1] >= 0x80))) skip++;
            var content = new byte[4 - skip];
            Array.Copy(v, skip, content, 0, content.Length);
            return Tlv(0x02, content);
        }

        public static byte[] OctetString(byte[] value) { return Tlv(0x04, value); }

        public static byte[] Sequence(params byte[][] items)
        {
            var all = new List<byte>();
            foreach (byte[] i in items) all.AddRange(i);
            return Tlv(0x30, all.ToArray());
        }

        /// <summary>The cookie of a paged-results response: SEQUENCE { INTEGER size, OCTET STRING cookie }.</summary>
        public static byte[] PagedCookie(byte[] value)
        {
            int pos = 0;
            Read(value, ref pos, true);             // the SEQUENCE header
            Read(value, ref pos, false);            // the size estimate
            int len = Read(value, ref pos, true);   // the cookie header
            var cookie = new byte[len];
            Array.Copy(value, pos, cookie, 0, len);
            return cookie;
        }

        /// <summary>Reads a tag and length at pos; leaves pos at the content (header only) or after it.</summary>
        static int Read(byte[] b, ref int pos, bool headerOnly)
        {
            pos++;
            int len = b[pos++];
            if ((len & 0x80) != 0)
            {
                int n = len & 0x7f;
                len = 0;
                for (int i = 0; i < n; i++) len = (len << 8) | b[pos++];
            }
            if (!headerOnly) pos += len;
            return len;
        }
    }
}
