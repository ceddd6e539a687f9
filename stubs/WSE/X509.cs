// Stand-in for WSE 1.0's X.509 store (Microsoft.Web.Services.dll, Microsoft.Web.Services.Security.X509), the
// members the session manager (039) calls, over System.Security.Cryptography.X509Certificates.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using X509s = System.Security.Cryptography.X509Certificates;

namespace Microsoft.Web.Services.Security.X509
{
    public class X509Certificate : X509s.X509Certificate2
    {
        public X509Certificate(X509s.X509Certificate2 certificate) : base(certificate) { }
        // The certificate's private key, for signing.
        public AsymmetricAlgorithm Key { get { return PrivateKey; } }
        public string ToBase64String() { return Convert.ToBase64String(RawData); }
    }

    public class X509CertificateStore
    {
        readonly X509s.X509Store store;
        readonly List<X509Certificate> certificates = new List<X509Certificate>();

        X509CertificateStore(X509s.X509Store store) { this.store = store; }

        public static X509CertificateStore CurrentUserStore(string name)
        {
            return new X509CertificateStore(new X509s.X509Store(name, X509s.StoreLocation.CurrentUser));
        }

        public bool OpenRead()
        {
            store.Open(X509s.OpenFlags.ReadOnly);
            certificates.Clear();
            foreach (var c in store.Certificates) certificates.Add(new X509Certificate(c));
            return true;
        }

        public IEnumerable<X509Certificate> Certificates { get { return certificates; } }

        public void Close() { store.Close(); }
    }
}
