using System;
using System.Xml;
using System.Drawing;

namespace CommonConfigHandler
{
    public class CommonConfigHandler
    {
        /// <summary>
        /// Reads the first resize element's width and height attributes from the XML file at
        /// common_config_xml and returns them as a Size. Any failure, such as an unreadable file, a
        /// missing attribute or a non-numeric value, yields the two defaults together.
        /// </summary>
        public static Size GetApplicationSize(int default_width, int default_height, string common_config_xml)
        {
            int app_width = default_width;
            int app_height = default_height;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, Load does not fetch external resources such as DTDs or
                // external entities referenced by the file.
                xmlDoc.XmlResolver = null;
                // The file is reloaded on every call, so edits to it are seen by the next call
                // without any caching.
                xmlDoc.Load(common_config_xml);

                // The XPath "//" finds the first resize element anywhere in the document, in
                // document order, whatever its parent.
                XmlNode resizeNode = xmlDoc.SelectSingleNode("//resize");
                if (resizeNode != null && resizeNode.Attributes != null)
                {
                    // A missing width or height attribute makes the indexer return null, and the
                    // InnerText access then throws into the catch below.
                    string strWidth = resizeNode.Attributes["width"].InnerText;
                    string strHeight = resizeNode.Attributes["height"].InnerText;
                    app_width = System.Convert.ToInt32(strWidth);
                    // For width="1024" height="abc", app_width becomes 1024 and then this line
                    // throws a FormatException; the catch resets both values, so a half-applied
                    // size is never returned.
                    app_height = System.Convert.ToInt32(strHeight);
                }
            }
            catch
            {
                // Resetting both values here is what keeps width and height consistent after a
                // failure partway through the try block.
                app_width = default_width;
                app_height = default_height;
            }
            return new Size(app_width, app_height);
        }

        /// <summary>
        /// Returns the ISOname attribute of the first language element, or default_language when
        /// the file, the element or the attribute cannot be read.
        /// </summary>
        public static string GetApplicationLanguage(string default_language, string common_config_xml)
        {
            string app_language = default_language;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(common_config_xml);

                XmlNode languageNode = xmlDoc.SelectSingleNode("//language");
                if (languageNode != null && languageNode.Attributes != null)
                {
                    // An attribute present but empty returns an empty string rather than the
                    // default; only a missing attribute, via the exception, falls back.
                    app_language = languageNode.Attributes["ISOname"].InnerText;
                }
            }
            catch
            {
                app_language = default_language;
            }
            return app_language;
        }

        [Obsolete("Always return null values, node brandInfo does not exist. Use GetCustomerInfo instead.")]
        public static BrandInfo GetBrandInfo(string common_config_xml)
        {
            // Fields whose elements are absent keep whatever initial values BrandInfo gives them.
            BrandInfo brand = new BrandInfo();

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(common_config_xml);

                // Each field is looked up independently, so missing elements simply leave that
                // field unchanged while later ones are still read.
                XmlNode node = xmlDoc.SelectSingleNode("//brandInfo/ragioneSociale");
                if(node != null)
                {
                    brand.RagioneSociale = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode("//brandInfo/indirizzo");
                if(node != null)
                {
                    brand.Indirizzo = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode("//brandInfo/civico");
                if(node != null)
                {
                    brand.Civico = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode("//brandInfo/cap");
                if(node != null)
                {
                    brand.CAP = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode("//brandInfo/citta");
                if(node != null)
                {
                    brand.Citta = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode("//brandInfo/provincia");
                if(node != null)
                {
                    brand.Provincia = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode("//brandInfo/stato");
                if(node != null)
                {
                    brand.Stato = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode("//brandInfo/telefono");
                if(node != null)
                {
                    brand.Telefono = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode("//brandInfo/cellulare");
                if(node != null)
                {
                    brand.Cellulare = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode("//brandInfo/fax");
                if(node != null)
                {
                    brand.FAX = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode("//brandInfo/email");
                if(node != null)
                {
                    brand.EMail = node.InnerText;
                }

                brand.URL = xmlDoc.SelectSingleNode("//brandInfo/url").InnerText;
            }
            catch
            {

                return brand;
            }

            return brand;
        }

        /// <summary>
        /// Fills a CustomerInfo from the children of customerInfo, mapping each missing element to
        /// an empty string so no field is left unset on success.
        /// </summary>
        public static CustomerInfo GetCustomerInfo(string common_config_xml)
        {
            CustomerInfo customer = new CustomerInfo();

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(common_config_xml);

                XmlNode node = xmlDoc.SelectSingleNode("//customerInfo/ragioneSociale");
                // The ternary gives a missing element an empty string; the element's InnerText
                // includes the text of all its descendants.
                customer.RagioneSociale = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/indirizzo");
                customer.Indirizzo = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/civico");
                customer.Civico = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/cap");
                customer.CAP = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/citta");
                customer.Citta = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/provincia");
                customer.Provincia = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/stato");
                customer.Stato = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/telefono");
                customer.Telefono = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/cellulare");
                customer.Cellulare = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/fax");
                customer.Fax = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/email");
                customer.EMail = (node != null) ? node.InnerText : string.Empty;

                node = xmlDoc.SelectSingleNode("//customerInfo/url");
                customer.URL = (node != null) ? node.InnerText : string.Empty;
            }
            catch
            {
                // On any exception, a fresh instance with all twelve fields set to empty strings
                // is returned, discarding whatever the try block had already filled in.
                CustomerInfo default_info = new CustomerInfo();
                default_info.CAP = "";
                default_info.Cellulare = "";
                default_info.Citta = "";
                default_info.Civico = "";
                default_info.EMail = "";
                default_info.Fax = "";
                default_info.Indirizzo = "";
                default_info.Provincia = "";
                default_info.RagioneSociale = "";
                default_info.Stato = "";
                default_info.Telefono = "";
                default_info.URL = "";
                
                return default_info;
            }
            return customer;
        }

        /// <summary>
        /// Returns the text of the selected user, or the literal "Default user" when none is
        /// selected or the file cannot be loaded.
        /// </summary>
        public static string GetUserInfo(string common_config_xml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(common_config_xml);
                // Only a selected attribute whose value is exactly the lowercase string 'true'
                // matches; with several matches, the first in document order wins.
                XmlNode node = doc.SelectSingleNode("//users/user[@selected='true']");
                // A selected user element with empty content returns an empty string, not "Default
                // user".
                return (node == null) ? "Default user" : node.InnerText;
            }
            catch
            {
                return "Default user";
            }
        }
    }
}
