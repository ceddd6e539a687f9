using System;

namespace CynoNo.Fusion.Type
{
    /// <summary>
    /// A user account, as the account service sends it (XML of its public fields) and as the
    /// account page posts it back field by field.
    /// </summary>
    public class UserData
    {
        public string Login;
        public string EMail;
        public string FirstName;
        public string LastName;
        public string CompanyName;
        public string Position;
        public string Address;
        public string City;
        public string PostalCode;
        public string Region;
        public string Country;
        public string Phone;
        public string Fax;
        public string Type;
        public string Status;
        public DateTime Registration;
        public DateTime LastLogin;
        public DateTime Expiration;
    }
}
