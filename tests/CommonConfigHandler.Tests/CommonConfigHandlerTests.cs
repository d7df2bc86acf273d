/*
 * Each test writes a small XML file into its own temporary folder, calls one static
 * CommonConfigHandler method on its path and asserts what comes back, both for well-formed files
 * and for missing, malformed or incomplete ones. WriteConfig wraps a body in a config root,
 * InfoXml builds the twelve-child info elements, and AssertInfo checks the info objects by
 * reflection. The folder is created when the class is constructed and removed in Dispose.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

// GetBrandInfo is obsolete, but still one of the library's calls.
#pragma warning disable CS0618

namespace CommonConfigHandler.Tests
{
    /// <summary>
    /// Runs each call of CommonConfigHandler on config files written to a temporary folder.
    /// </summary>
    public class CommonConfigHandlerTests : IDisposable
    {
        /// <summary>
        /// Child element names shared by brandInfo and customerInfo; AssertInfo relies on each info
        /// property name, lower-cased, matching one of these lower-cased.
        /// </summary>
        private static readonly string[] InfoChildren =
        {
            "ragioneSociale", "indirizzo", "civico", "cap", "citta", "provincia",
            "stato", "telefono", "cellulare", "fax", "email", "url"
        };

        /// <summary>
        /// A field initializer, so each test instance, which xUnit builds anew per test, gets a
        /// fresh folder.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            // Recursive, so the config file written inside is removed with the folder.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Writes body inside a config root element and returns the file's path.
        /// </summary>
        private string WriteConfig(string body)
        {
            // Every test uses this one file name, so a second call would overwrite the first file.
            string path = Path.Combine(folder, "common_config.xml");
            File.WriteAllText(path, "<config>" + body + "</config>");
            return path;
        }

        /// <summary>
        /// An info element whose every child but skipped holds its own name in lower case.
        /// </summary>
        private static string InfoXml(string parent, string skipped)
        {
            StringBuilder xml = new StringBuilder("<" + parent + ">");
            foreach (string child in InfoChildren)
            {
                if (child != skipped)
                {
                    // The text is the child name lower-cased, e.g. ragioneSociale holds
                    // "ragionesociale", which is exactly what AssertInfo derives from the property
                    // RagioneSociale.
                    xml.Append("<" + child + ">" + child.ToLowerInvariant() + "</" + child + ">");
                }
            }
            return xml.Append("</" + parent + ">").ToString();
        }

        /// <summary>
        /// Checks that each member of info holds the value InfoXml gave its element, and that the
        /// skipped one holds missing.
        /// </summary>
        private static void AssertInfo(object info, string skipped, string missing)
        {
            foreach (PropertyInfo member in info.GetType().GetProperties())
            {
                string name = member.Name.ToLowerInvariant();
                // skipped must be given lower-case to match; with null it never matches, so every
                // member must equal its own lower-cased name.
                Assert.Equal(name == skipped ? missing : name, member.GetValue(info));
            }
        }

        [Fact]
        public void GetApplicationSize_ReadsResize()
        {
            string config = WriteConfig("<window><resize width='1024' height='768'/></window>");
            Assert.Equal(new Size(1024, 768), CommonConfigHandler.GetApplicationSize(800, 600, config));
        }

        [Fact]
        public void GetApplicationLanguage_ReadsISOname()
        {
            string config = WriteConfig("<language ISOname='it'/>");
            Assert.Equal("it", CommonConfigHandler.GetApplicationLanguage("en", config));
        }

        [Fact]
        public void GetBrandInfo_ReadsEveryChild()
        {
            string config = WriteConfig(InfoXml("brandInfo", null));
            // null for both, so no child is skipped and no member may be null.
            AssertInfo(CommonConfigHandler.GetBrandInfo(config), null, null);
        }

        [Fact]
        public void GetCustomerInfo_ReadsEveryChild()
        {
            string config = WriteConfig(InfoXml("customerInfo", null));
            AssertInfo(CommonConfigHandler.GetCustomerInfo(config), null, null);
        }

        [Fact]
        public void GetUserInfo_ReadsSelectedUser()
        {
            // The unselected first user must be passed over in favour of the one marked selected.
            string config = WriteConfig("<users><user>Anna</user><user selected='true'>Marco</user></users>");
            Assert.Equal("Marco", CommonConfigHandler.GetUserInfo(config));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("<config><resize width='1024' height='768'/>")]
        public void UnreadableFile_GivesEveryFallback(string content)
        {
            string config = Path.Combine(folder, "common_config.xml");
            // With null no file is written, testing a missing file; the other case is a root that
            // is never closed.
            if (content != null)
            {
                File.WriteAllText(config, content);
            }
            Assert.Equal(new Size(800, 600), CommonConfigHandler.GetApplicationSize(800, 600, config));
            Assert.Equal("en", CommonConfigHandler.GetApplicationLanguage("en", config));
            CustomerInfo customer = CommonConfigHandler.GetCustomerInfo(config);
            // Unlike the brand case below, every customer member must be the empty string rather
            // than null.
            Assert.All(typeof(CustomerInfo).GetProperties(), member => Assert.Equal("", member.GetValue(customer)));
            Assert.Equal("Default user", CommonConfigHandler.GetUserInfo(config));
        }

        [Theory]
        [InlineData("<resize width='1024'/>")]
        [InlineData("<resize width='1024' height='tall'/>")]
        public void GetApplicationSize_UnusableResize_GivesBothDefaults(string resize)
        {
            // A missing or non-numeric height must drop the width too, giving 800x600 rather than
            // 1024x600.
            Assert.Equal(new Size(800, 600), CommonConfigHandler.GetApplicationSize(800, 600, WriteConfig(resize)));
        }

        [Fact]
        public void GetApplicationLanguage_WithoutISOname_GivesDefault()
        {
            string config = WriteConfig("<language name='Italiano'/>");
            // A language element without ISOname yields the default even though another attribute
            // is present.
            Assert.Equal("en", CommonConfigHandler.GetApplicationLanguage("en", config));
        }

        [Fact]
        public void GetCustomerInfo_MissingChild_IsEmptyAndOthersRead()
        {
            string config = WriteConfig(InfoXml("customerInfo", "citta"));
            AssertInfo(CommonConfigHandler.GetCustomerInfo(config), "citta", "");
        }

        [Fact]
        public void GetBrandInfo_WithoutUrl_KeepsWhatWasRead()
        {
            string config = WriteConfig(InfoXml("brandInfo", "url"));
            // Only the skipped url stays null; the eleven read children keep their values.
            AssertInfo(CommonConfigHandler.GetBrandInfo(config), "url", null);
        }

        [Fact]
        public void GetUserInfo_SelectedNotExactlyTrue_GivesDefaultUser()
        {
            // "True" is not accepted, so the selected value must match the lower-case "true"
            // exactly.
            string config = WriteConfig("<users><user selected='True'>Marco</user></users>");
            Assert.Equal("Default user", CommonConfigHandler.GetUserInfo(config));
        }
    }
}
