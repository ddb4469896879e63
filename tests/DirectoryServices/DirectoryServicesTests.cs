using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using CommonLib;
using SELNELIAUtil;
using Xunit;

namespace Tests.DirectoryServices
{
    /// <summary>
    /// 004's AD jobs against the Samba test domain of scripts/test-domain.sh, through the scope that the
    /// script wrote into this folder's Configurations/CommonSettings.xml (ADNM_DOMAIN from its domain.env).
    /// </summary>
    public class DirectoryServicesTests
    {
        static readonly string Scope = "DC=" + Environment.GetEnvironmentVariable("ADNM_DOMAIN").Replace(".", ",DC=");
        static readonly string TestOu = "OU=ADNM Test," + Scope;
        static readonly string User = "CN=testuser1," + TestOu;

        static string Dc(out ScopeManagement sm)
        {
            string message;
            sm = AdnwNativeManager.GetScopeMgmt(Scope);
            return AdnwNativeManager.GetConnectedDC(sm, out message);
        }

        /// <summary>A fresh search below baseDn for testuser1, loading one attribute.</summary>
        static SearchResult Find(string baseDn, string attribute)
        {
            ScopeManagement sm;
            var root = new DirectoryEntry("LDAP://" + Dc(out sm) + "/" + baseDn, sm.Username, sm.Password);
            using (var searcher = new DirectorySearcher(root, "(sAMAccountName=testuser1)", new[] { attribute }))
                return searcher.FindOne();
        }

        [Fact]
        public void ObjectPickerFindsTheTestUsers()
        {
            var setting = new ObjTypeSearchSetting { objType = ObjectType.User };
            setting.propColList["samaccountname"] = "Logon name";
            setting.propColList["objectguid"] = "GUID";
            setting.propertyWidSearchMode["samaccountname"] = (int)SearchMode.StartsWith;
            SearchSetting settings = SearchSetting.Load();
            settings.searchPars[ObjectType.User] = setting;
            File.WriteAllText(CommonVariables.GetSearchSettingsFilePath, SearchSetting.GetXmlStringFromInstance(settings));

            DataTable found = ObjectPickerUtilNative.GetADobjProperties(Scope, ObjectType.User, "testuser", false, Scope);

            Assert.Equal(new[] { "testuser1", "testuser2", "testuser3" }, found.Rows.Cast<DataRow>().Select(r => (string)r["samaccountname"]).OrderBy(n => n));
            Assert.Equal(AdnwNativeManager.GetGuidFromDistName(User, Scope), found.Select("samaccountname = 'testuser1'")[0]["objectguid"]);
        }

        [Fact]
        public void ObjectPickerWithoutSavedSettingsSearchesWithTheDefaults()
        {
            string path = CommonVariables.GetSearchSettingsFilePath, saved = path + ".saved";
            if (File.Exists(path))
                File.Move(path, saved);
            try
            {
                DataTable found = ObjectPickerUtilNative.GetADobjProperties(Scope, ObjectType.Group, "Test", false, Scope);
                Assert.Contains("Test Group", found.Rows.Cast<DataRow>().Select(r => (string)r["samaccountname"]));
            }
            finally
            {
                if (File.Exists(saved))
                    File.Move(saved, path);
            }
        }

        [Fact]
        public void GuidAndDistinguishedNameRoundTrip()
        {
            string guid = AdnwNativeManager.GetGuidFromDistName(User, Scope);

            Assert.Equal("testuser1", AdnwNativeManager.GetNameFromGuid(guid, Scope, false));
            Assert.Equal(User, AdnwNativeManager.GetdnsFromGuids(new List<string> { guid }, Scope, false).Single());
            // An unknown GUID first (a removed computer) leaves the names after it listed.
            Assert.Equal(User, AdnwNativeManager.GetdnsFromGuids(new List<string> { Guid.NewGuid().ToString(), guid }, Scope, false).Single());
        }

        [Fact]
        public void AReportShowsAStoredZeroTimeAsNeverWestOfUtcToo()
        {
            string zone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "America/New_York");
            TimeZoneInfo.ClearCachedData();
            try
            {
                Assert.Equal("Never", ADReportUtil.GetPropertyValue(Find(Scope, "lastlogoff"), "lastlogoff"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void DisableAndEnableAreSeenInAFreshSearch()
        {
            ScopeManagement sm;
            string dc = Dc(out sm), message;

            Assert.True(ADActionUtilNative.EnableDisableAcc(User, false, sm, dc, out message), message);
            Assert.Equal(2, (int)Find(Scope, "userAccountControl").Properties["userAccountControl"][0] & 2);
            Assert.True(ADActionUtilNative.EnableDisableAcc(User, true, sm, dc, out message), message);
            Assert.Equal(0, (int)Find(Scope, "userAccountControl").Properties["userAccountControl"][0] & 2);
        }

        [Fact]
        public void MoveIsSeenInAFreshSearch()
        {
            ScopeManagement sm;
            string dc = Dc(out sm), message, moved = "OU=Moved," + TestOu;

            Assert.True(ADActionUtilNative.Move(User, moved, sm, dc, out message), message);
            Assert.Equal("CN=testuser1," + moved, Find(Scope, "distinguishedName").Properties["distinguishedName"][0]);
            Assert.True(ADActionUtilNative.Move("CN=testuser1," + moved, TestOu, sm, dc, out message), message);
            Assert.Null(Find(moved, "cn"));
        }

        [Fact]
        public void JoinGroupIsSeenInAFreshSearch()
        {
            ScopeManagement sm;
            string dc = Dc(out sm), message;
            var groups = new List<string> { "CN=Test Group," + TestOu };

            Assert.True(ADActionUtilNative.JoinGroup(User, groups, true, sm, dc, out message), message);
            Assert.Equal(groups[0], Find(Scope, "memberOf").Properties["memberOf"][0]);
            Assert.True(ADActionUtilNative.JoinGroup(User, groups, false, sm, dc, out message), message);
            Assert.False(Find(Scope, "memberOf").Properties.Contains("memberOf"));
        }

        [Fact]
        public void WrongScopePasswordFindsNoDomainController()
        {
            ScopeManagement sm = AdnwNativeManager.GetScopeMgmt(Scope);
            var wrong = new ScopeManagement { Scope = Scope, Username = sm.Username, Password = "wrong", DomainControllers = sm.DomainControllers };
            string message;

            Assert.Equal(string.Empty, AdnwNativeManager.GetConnectedDC(wrong, out message));
            Assert.Equal("The user name or password is incorrect.", message);
        }
    }
}
