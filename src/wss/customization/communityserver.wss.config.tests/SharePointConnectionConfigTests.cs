/*
 * Tests SharePointConnectionConfig.Get by writing a SharePointConnection name-value section into
 * the test host's config file and reading it back. Each value is its key lowercased, so assertions
 * can tell which key fed each property.
 */
using System;
using System.Configuration;
using System.IO;
using Xunit;

namespace CommunityServer.Wss.Config.Tests
{
    public class SharePointConnectionConfigTests
    {
        private static SharePointConnectionConfig Get(string without = null)
        {
            // One add element per key, skipping the key named by without; null keeps all four.
            var keys = "";
            foreach (var key in new[] { "ServiceUrl", "UserDN", "Password", "Domain" })
                if (key != without)
                    keys += "<add key=\"" + key + "\" value=\"" + key.ToLower() + "\" />";
            // Overwrites the whole exe config file, so each call replaces the previous test's
            // section.
            File.WriteAllText(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath,
                "<configuration><configSections><section name=\"SharePointConnection\" type=\"System.Configuration.NameValueSectionHandler\" />"
                + "</configSections><SharePointConnection>" + keys + "</SharePointConnection></configuration>");
            // Without this, ConfigurationManager could return the section cached by an earlier
            // call.
            ConfigurationManager.RefreshSection("SharePointConnection");
            return SharePointConnectionConfig.Get();
        }

        [Fact]
        public void GetReadsSectionIntoProxyUser()
        {
            var config = Get();
            Assert.Equal(("serviceurl", "userdn", "password", "domain"), (config.ServiceUrl, config.UserDN, config.Password, config.Domain));
            // ProxyUser's user name comes from UserDN.
            Assert.Equal(("userdn", "password", "domain"), (config.ProxyUser.UserName, config.ProxyUser.Password, config.ProxyUser.Domain));
        }

        [Theory]
        [InlineData("ServiceUrl")]
        [InlineData("UserDN")]
        [InlineData("Password")]
        public void GetThrowsNamingMissingKey(string key)
        {
            // Domain is left out here because its absence must not throw.
            Assert.Contains(key, Assert.Throws<InvalidOperationException>(() => Get(key)).Message);
        }

        [Fact]
        public void GetWithoutDomainDoesNotThrow()
        {
            Assert.Null(Get("Domain").Domain);
        }
    }
}
