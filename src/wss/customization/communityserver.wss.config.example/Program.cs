/*
 * Prints the service URL and the proxy user, written as domain, backslash, user name, as read by
 * SharePointConnectionConfig.Get.
 */
using System;

namespace CommunityServer.Wss.Config.Example
{
    public class Program
    {
        public static void Main()
        {
            var config = SharePointConnectionConfig.Get();
            Console.WriteLine("ServiceUrl: " + config.ServiceUrl);
            Console.WriteLine("ProxyUser: " + config.ProxyUser.Domain + "\\" + config.ProxyUser.UserName);
        }
    }
}
