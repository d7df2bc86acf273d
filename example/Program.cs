using System;
using System.Drawing;
using System.Reflection;

namespace CommonConfigHandler.Example
{
    /// <summary>
    /// Reads the config file named by the one argument through each call of CommonConfigHandler
    /// and prints every result as name: value, one a line.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <common_config.xml>");
                return 1;
            }
            string common_config_xml = args[0];

            Size size = CommonConfigHandler.GetApplicationSize(800, 600, common_config_xml);
            Console.WriteLine("Size: " + size.Width + "x" + size.Height);
            Console.WriteLine("Language: " + CommonConfigHandler.GetApplicationLanguage("en", common_config_xml));
            PrintMembers("CustomerInfo", CommonConfigHandler.GetCustomerInfo(common_config_xml));
#pragma warning disable CS0618 // GetBrandInfo is obsolete, but still one of the library's calls.
            PrintMembers("BrandInfo", CommonConfigHandler.GetBrandInfo(common_config_xml));
#pragma warning restore CS0618
            Console.WriteLine("User: " + CommonConfigHandler.GetUserInfo(common_config_xml));
            return 0;
        }

        /// <summary>
        /// Prints each public member of info as prefix.Member: value.
        /// </summary>
        private static void PrintMembers(string prefix, object info)
        {
            foreach (PropertyInfo member in info.GetType().GetProperties())
            {
                Console.WriteLine(prefix + "." + member.Name + ": " + member.GetValue(info));
            }
        }
    }
}
