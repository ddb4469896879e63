/*
 * Registers, checks and reports licenses per domain, using a license XML file beside the
 * executable and an install date kept encrypted in the registry. SaveLicense runs IsValidLicense
 * first and only then adds the license to that file, keyed by an encrypted copy of its own XML.
 * IsValidTrialorLicensedVersion reads the same file, and without one it falls back to a 14-day
 * trial counted from the install date that GetInstalledDate decrypts. ValidateLicenses gives one
 * status per configured domain scope, using the license file and the same trial window. The
 * methods are static and share no fields; the license file and the registry key are their only
 * common state.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using GeneralLib.PasswordUtil;
using Microsoft.Win32;
using CommonLib;

/// <summary>
/// The license util.
/// </summary>
namespace SELNELIAService
{
    public class LicenseUtil
    {
        /// <summary>
        /// The save license.
        /// </summary>
        /// <param name="licInfo">
        /// The lic info.
        /// </param>
        /// <param name="resultStr">
        /// The result str.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveLicense(LicenseInfo licInfo, out string resultStr)
        {
            var rtnstatus = default(bool);

            resultStr = string.Empty;

            #region method variables
            var xmlNode = default(XElement);

            var resultStrNode = default(XElement);

            var licDetails = default(List<LicenseInfo>);

            var filePath = default(string);

            bool isvalid;
            #endregion

            try
            {
                // Any status other than Valid ends registration here: false is returned and
                // resultStr keeps the message set by IsValidLicense.
                LicStatus status = IsValidLicense(licInfo, out resultStr);

                isvalid = LicStatus.Valid == status;

                if (!isvalid)
                {
                    return rtnstatus;
                }

                // LicKey is blanked so the XML serialized below leaves out any old key; the
                // encrypted form of that XML then becomes the license's new key.
                licInfo.LicKey = string.Empty;

                filePath = Path.Combine(ConstString.ExecutingDirectory, "ADNMLicense.xml");

                licInfo.LicKey = PasswordUtil.GetEncryptPasswordString(licInfo.ConvertClassObjToXml(licInfo).ToString());

                // The first registration writes a new file holding just this license; later ones
                // load the stored list, check it, append and rewrite the whole file.
                if (!File.Exists(filePath))
                {
                    resultStrNode = XElement.Parse(licInfo.ConvertLicStrToXml(licInfo).ToString());

                    resultStrNode.Save(filePath);
                }
                else
                {
                    xmlNode = XElement.Load(filePath);

                    licDetails = LicenseInfo.ConvertXmlToClasses(xmlNode.ToString());

                    // Duplicates are found by key, so a license whose fields give the same
                    // encrypted key as a stored entry is rejected and the file is left as it was.
                    if (licDetails.Find(x => x.LicKey.Equals(licInfo.LicKey)) != null)
                    {
                        resultStr = "License Already Registered.";

                        return rtnstatus;
                    }

                    licDetails.Add(licInfo);

                    resultStrNode = XElement.Parse(licInfo.ConvertLicClassesIntoFile(licDetails).ToString());

                    resultStrNode.Save(filePath);
                }

                rtnstatus = true;

                resultStr = "Registration completed sucessfully.";
            }
            catch (Exception)
            {
                // Any exception, whether from file access, XML parsing or encryption, ends as
                // false with this generic message.
                resultStr = "Registration failed";
            }

            return rtnstatus;
        }

        /// <summary>
        /// The is valid license.
        /// </summary>
        /// <param name="licenseDetails">
        /// The license details.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The Commonlib.LicStatus.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicStatus IsValidLicense(LicenseInfo licenseDetails, out string message)
        {
            // Starting as Invalid means an exception in the checks below, such as a failing domain
            // lookup, returns Invalid.
            var rtnstatus = LicStatus.Invalid;

            message = "Valid license";

            #region method variables
            var validFrom = default(DateTime);

            var validUpto = default(DateTime);

            var currentTime = DateTime.Now;

            var commonSettings = default(CommonSettings);

            bool isvalid;
            #endregion
            try
            {
                validFrom = licenseDetails.ValidFrom;

                validUpto = licenseDetails.ValidUntil;

                currentTime = DateTime.Now;

                // Only dates are compared, so a license stays valid through the whole of its
                // ValidUntil day and is Expired from the next day on.
                isvalid = currentTime.Date > validUpto.Date;

                if (isvalid)
                {
                    message = "Your license is expired.";

                    rtnstatus = LicStatus.Expired;
                }
                else
                {
                    currentTime = DateTime.Now;

                    isvalid = currentTime.Date < validFrom.Date;

                    if (isvalid)
                    {
                        message = string.Format("Your license is valid from {0}.", validFrom.ToString());

                        // A license whose start date has not come yet is also reported as Expired,
                        // with a message naming its start.
                        rtnstatus = LicStatus.Expired;
                    }
                    else
                    {
                        // The domain is rejected only when both tests fail: the named domain
                        // cannot be found, and it does not match the machine's current domain,
                        // ignoring case. The current domain is looked up only when DomainExists
                        // returns false.
                        isvalid = !ServiceHelpUtil.DomainExists(licenseDetails.DomainName) && !string.Equals(Domain.GetCurrentDomain().Name, licenseDetails.DomainName, StringComparison.InvariantCultureIgnoreCase);

                        if (isvalid)
                        {
                            commonSettings = CommonSettings.ConvertXmlToClass(ServiceHelpUtil.LoadSettings("CommonSettings.xml"));

                            rtnstatus = LicStatus.Invalid;

                            message = "License is not valid for this Domain.";
                        }
                        else
                        {
                            rtnstatus = LicStatus.Valid;

                            // The status stays Valid; only the message changes inside the last
                            // five days. For example, if ValidUntil is 3 days and 6 hours ahead,
                            // the message says 3 days, because TimeSpan.Days truncates.
                            if (DateTime.Now > validUpto.AddDays(-5))
                            {
                                message = string.Format("Your license is valid for {0} days only. Please contact sales@gardalin.com to get the license file.", (int)(validUpto - DateTime.Now).Days);
                            }
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                Console.Write(excp.Message);
            }

            return rtnstatus;
        }

        /// <summary>
        /// The get installed date.
        /// </summary>
        /// <param name="regLic">
        /// The reg lic.
        /// </param>
        /// <returns>
        /// The System.DateTime.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetInstalledDate(out string regLic)
        {
            var rtnstatus = default(DateTime);

            regLic = string.Empty;

            // MinValue signals that no install date was found, and callers test for exactly this
            // value.
            rtnstatus = DateTime.MinValue;

            #region method variables
            var regKey = default(RegistryKey);

            var ctConTxtKey = default(RegistryKey);

            var info = default(string);

            var regLicResult = default(string);

            var encrptPswd = default(string);

            bool isvalid;
            #endregion
            try
            {
                // A 32-bit system is read through the 32-bit registry view and any other system
                // through the 64-bit view.
                isvalid = !Environment.Is64BitOperatingSystem;

                if (isvalid)
                {
                    regKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }
                else
                {
                    regKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }

                // If the key is absent, MinValue and an empty regLic are returned.
                ctConTxtKey = regKey.OpenSubKey(".aadnm");

                isvalid = ctConTxtKey == null;

                if (!isvalid)
                {
                    // The key's default value holds the encrypted install date. If that value is
                    // missing, GetValue returns null, the ToString call throws, and the catch
                    // leaves MinValue.
                    info = ctConTxtKey.GetValue(string.Empty).ToString();

                    regLicResult = ctConTxtKey.GetValue("ger") != null ? ctConTxtKey.GetValue("ger").ToString() : string.Empty;

                    isvalid = string.IsNullOrEmpty(info);

                    if (!isvalid)
                    {
                        encrptPswd = PasswordUtil.GetDecryptedPasswordString(info);

                        // The decrypted text is parsed with the invariant culture. If decryption
                        // or parsing throws here, regLic stays empty even when "ger" holds a
                        // value.
                        rtnstatus = DateTime.Parse(encrptPswd, System.Globalization.CultureInfo.InvariantCulture);
                    }

                    isvalid = string.IsNullOrEmpty(regLicResult);

                    if (!isvalid)
                    {
                        regLic = PasswordUtil.GetDecryptedPasswordString(regLicResult);
                    }

                    ctConTxtKey.Close();
                }

                regKey.Close();
            }
            catch (Exception excp)
            {
                Console.Write(excp.Message);
            }

            return rtnstatus;
        }

        /// <summary>
        /// The is valid trialor licensed version.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The CommonLib.LicStatus.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicStatus IsValidTrialorLicensedVersion(out string message)
        {
            var rtnvalue = default(LicStatus);

            #region method variables
            var fileName = Path.Combine(ConstString.ExecutingDirectory, "ADNMLicense.xml");

            var licStr = default(XElement);

            bool isvalid;
            #endregion

            isvalid = File.Exists(fileName);

            if (isvalid)
            {
                licStr = XElement.Load(fileName);

                rtnvalue = IsValidTrialorLicensedVersion(licStr.ToString(), out message);
            }
            else
            {
                // With no license file, the empty string sends the overload below down the trial
                // path.
                rtnvalue = IsValidTrialorLicensedVersion(string.Empty, out message);
            }

            return rtnvalue;
        }

        /// <summary>
        /// The is valid trialor licensed version.
        /// </summary>
        /// <param name="licStr">
        /// The lic str.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The Commonlib.LicStatus.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicStatus IsValidTrialorLicensedVersion(string licStr, out string message)
        {
        	var rtnStatus = default(LicStatus);
        	
            #region method variables
            var regDate = DateTime.Now;

            var expireDate = DateTime.Now;

            var diffDays = default(TimeSpan);

            var installreg = string.Empty;

            var licInfo = default(LicenseInfo);

            bool isvalid;
            #endregion

            // Trial is also the result if the try block throws, and message then carries the
            // exception text.
            rtnStatus = LicStatus.Trial;

            // The install date is read before the try; GetInstalledDate handles its own errors and
            // returns MinValue instead.
            regDate = GetInstalledDate(out installreg);

            message = string.Empty;

            try
            {
                isvalid = string.IsNullOrEmpty(licStr);

                // When license text is given, the registry date is ignored and the result comes
                // entirely from IsValidLicense.
                if (!isvalid)
                {
                    licInfo = LicenseInfo.ConvertLicStrToClass(licStr);

                    rtnStatus = IsValidLicense(licInfo, out message);
                }
                else if (regDate.Equals(DateTime.MinValue))
                {
                    // MinValue means there is no usable install record, so the trial cannot be
                    // measured and the status is Invalid.
                    message = "Install settings is corrupt or invalid, please contact sales@gardalin.com for getting the license file.";

                    rtnStatus = LicStatus.Invalid;
                }
                else
                {
                    // The trial lasts 14 days from the install timestamp, e.g. installed 10 days
                    // ago gives an expiry 4 days ahead.
                    expireDate = regDate.AddDays(14);

                    if (expireDate.Equals(DateTime.Now) || expireDate > DateTime.Now)
                    {
                        // While still within the window, an install date later than now also
                        // counts as expired.
                        isvalid = regDate > DateTime.Now;
                    }
                    else
                    {
                        // Once expireDate has passed, the trial is expired whatever the install
                        // date.
                        isvalid = true;
                    }

                    if (isvalid)
                    {
                        message = "Trial version of Quorvia AD Network Manager has been expired.";

                        rtnStatus = LicStatus.TrialExpired;
                    }
                    else
                    {
                        // Calendar dates are subtracted, so an install 10 days and a few hours ago
                        // reports 4 days left.
                        diffDays = expireDate.Date - DateTime.Now.Date;

                        message = string.Format("Trial version of Quorvia Active Directory Network Network Manager will expire in {0} days", diffDays.Days);

                        rtnStatus = LicStatus.Trial;
                    }
                }
            }
            catch (Exception excp)
            {
                message = excp.Message;
            }

            return rtnStatus;
        }

        /// <summary>
        /// The validate licenses.
        /// </summary>
        /// <returns>
        /// The System.Collections.Generic.Dictionary`2[System.String,CommonLib.LicStatus].
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, LicStatus> ValidateLicenses()
        {
            var scopeMgmt = default(CommonLib.ScopeManagement);

            var result = string.Empty;

            var domainLicStatus = new Dictionary<string, LicStatus>();

            var licensePath = Path.Combine(ConstString.ExecutingDirectory, "ADNMLicense.xml");

            // Settings are loaded outside the try, so a failure here propagates to the caller.
            var commonSettings = CommonLib.CommonSettings.ConvertXmlToClass(ServiceHelpUtil.LoadSettings("CommonSettings.xml"));

            try
            {
                var currentDomain = Domain.GetCurrentDomain().Name;

                // If the current domain has no scope, one is added under the domain's
                // distinguishedName so that domain still gets a status below. Only this in-memory
                // settings object changes; nothing here writes it back.
                scopeMgmt = commonSettings.Scopes.Values.ToList().Find(x => string.Equals(x.DomainName, currentDomain, StringComparison.InvariantCultureIgnoreCase));

                var isvalid = null == scopeMgmt;

                if (isvalid)
                {
                    scopeMgmt = new CommonLib.ScopeManagement();

                    scopeMgmt.DomainName = currentDomain;

                    commonSettings.Scopes[Domain.GetCurrentDomain().GetDirectoryEntry().Properties["distinguishedname"][0].ToString()] = scopeMgmt;
                }
            }
            catch { }

            if (File.Exists(licensePath))
            {
                result = XElement.Load(licensePath).ToString();
            }

            // When the license file is missing, an empty string is passed to ConvertXmlToClasses.
            var licensedetails = CommonLib.LicenseInfo.ConvertXmlToClasses(result);

            var regDate = GetInstalledDate(out var regResult);

            foreach (var scpeMgmt in commonSettings.Scopes.Values)
            {
                // The first license whose domain matches, ignoring case, is used; any later ones
                // for the same domain are ignored.
                var lic = licensedetails.Find(x => string.Equals(x.DomainName, scpeMgmt.DomainName, StringComparison.InvariantCultureIgnoreCase));

                var status = default(CommonLib.LicStatus);

                if (null == lic)
                {
                    // A domain without a license gets the 14-day trial from the install date; a
                    // MinValue install date always yields TrialExpired.
                    status = regDate.AddDays(14) > DateTime.Now ? CommonLib.LicStatus.Trial : CommonLib.LicStatus.TrialExpired;
                }
                else
                {
                    // Here the full timestamp is compared, and ValidFrom and the domain check are
                    // not applied, unlike in IsValidLicense.
                    status = lic.ValidUntil >= DateTime.Now ? CommonLib.LicStatus.Valid : CommonLib.LicStatus.Expired;
                }

                // Keys keep the spelling stored in the scopes, and the dictionary compares them
                // case-sensitively, so domain names that differ only in case get separate entries.
                domainLicStatus[scpeMgmt.DomainName] = status;
            }

            return domainLicStatus;
        }
    }
}
