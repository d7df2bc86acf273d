namespace CommonConfigHandler
{
    /// <summary>
    /// The customer's details, as read by GetCustomerInfo from the customerInfo element's
    /// children. A member whose element is missing is an empty string.
    /// </summary>
    public class CustomerInfo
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
        public string Fax { get; set; }

        /// <summary>E-mail address, from email.</summary>
        public string EMail { get; set; }

        /// <summary>Web site, from url.</summary>
        public string URL { get; set; }
    }
}
