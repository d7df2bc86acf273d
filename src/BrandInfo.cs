namespace CommonConfigHandler
{
    /// <summary>
    /// The brand's details, as read by GetBrandInfo from the brandInfo element's children. A member
    /// whose element was not read stays null.
    /// </summary>
    public class BrandInfo
    {
        /// <summary>Company name, from ragioneSociale.</summary>
        public string RagioneSociale { get; set; }

        /// <summary>Street, from indirizzo.</summary>
        public string Indirizzo { get; set; }

        /// <summary>Street number, from civico.</summary>
        public string Civico { get; set; }

        /// <summary>Postal code, from cap.</summary>
        public string CAP { get; set; }

        /// <summary>City, from citta.</summary>
        public string Citta { get; set; }

        /// <summary>Province, from provincia.</summary>
        public string Provincia { get; set; }

        /// <summary>Country, from stato.</summary>
        public string Stato { get; set; }

        /// <summary>Telephone number, from telefono.</summary>
        public string Telefono { get; set; }

        /// <summary>Mobile number, from cellulare.</summary>
        public string Cellulare { get; set; }

        /// <summary>Fax number, from fax.</summary>
        public string FAX { get; set; }

        /// <summary>E-mail address, from email.</summary>
        public string EMail { get; set; }

        /// <summary>Web site, from url.</summary>
        public string URL { get; set; }
    }
}
