/*
 * Reads SharePoint connection settings from the "SharePointConnection" configuration section into
 * one object that also carries a NetworkCredential built from them. Get checks the required keys
 * ServiceUrl, UserDN and Password in that order, and throws InvalidOperationException at the first
 * one that is absent or empty.
 */
using System;
using System.Configuration;
using System.Net;
using System.Collections.Specialized;

namespace CommunityServer.Wss.Config
{
    public class SharePointConnectionConfig
    {
        private string _serviceUrl;
        private string _userDN;
        private string _password;
        private string _domain;
        private NetworkCredential _proxyUser;

        public string UserDN
        {
            get { return _userDN; }
            set { _userDN = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public string ServiceUrl
        {
            get { return _serviceUrl; }
            set { _serviceUrl = value; }
        }

        public NetworkCredential ProxyUser
        {
            get { return _proxyUser; }
            set { _proxyUser = value; }
        }

        public static SharePointConnectionConfig Get()
        {
            var config = new SharePointConnectionConfig();
            NameValueCollection connectionConfig = (NameValueCollection)ConfigurationManager.GetSection("SharePointConnection");

            // Because the checks run in order, a section with ServiceUrl set but UserDN empty
            // fails on UserDN, and the message names only that key.
            if (!string.IsNullOrEmpty(connectionConfig["ServiceUrl"]))
                config.ServiceUrl = connectionConfig["ServiceUrl"];
            else
                throw new InvalidOperationException("The ServiceUrl was not found in web.config in the SharePointConnection section.");

            if (!string.IsNullOrEmpty(connectionConfig["UserDN"]))
                config.UserDN = connectionConfig["UserDN"];
            else
                throw new InvalidOperationException("The UserDN was not found in web.config in the SharePointConnection section.");

            if (!string.IsNullOrEmpty(connectionConfig["Password"]))
                config.Password = connectionConfig["Password"];
            else
                throw new InvalidOperationException("The Password was not found in web.config in the SharePointConnection section.");

            // Domain is optional: when it is absent or empty, the Domain field stays null and the
            // credential below gets a null domain.
            if (!string.IsNullOrEmpty(connectionConfig["Domain"]))
                config.Domain = connectionConfig["Domain"];

            // ProxyUser is set once here; later changes through the UserDN, Password or Domain
            // setters don't update it.
            config.ProxyUser = new NetworkCredential(config.UserDN, config.Password, config.Domain);

            return config;
        }
    }
}
