// Stand-in for the commercial SignLib library: its certificate side (SignLib, SignLib.Certificates,
// SignLib.SignInfo), written from what Common's SignUtility and SignLibExt call.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SignLib.SignInfo;

namespace SignLib
{
    public enum HashAlgorithm
    {
        Sha256Rsa
    }
}

namespace SignLib.SignInfo
{
    /// <summary>
    /// Signs outside this library (the smart card). ApplySignature gets the data to sign (the DER
    /// signed attributes of the CMS) and the hash algorithm's OID; it hashes the data itself and
    /// returns the PKCS#1 v1.5 RSA signature.
    /// </summary>
    public interface IExternalSignature
    {
        byte[] ApplySignature(byte[] dataToSign, Oid oid);
    }
}

namespace SignLib.Certificates
{
    public enum DigitalCertificateSearchCriteria
    {
        SerialNumber
    }

    public static class DigitalCertificate
    {
        /// <summary>Used by PdfSignature when the signing certificate has no private key here.</summary>
        public static IExternalSignature UseExternalSignatureProvider { get; set; }

        /// <summary>Kept for the caller; the store keys used here ask for no PIN.</summary>
        public static string SmartCardPin { get; set; }

        /// <summary>
        /// The first certificate with a private key in the personal store (My) of the current user
        /// or of the machine whose serial number is searchValue (hex, any case, spaces ignored);
        /// validOnly also asks for one within its validity dates now. Null when none is found.
        /// </summary>
        public static X509Certificate2 LoadCertificate(bool localMachineStore, DigitalCertificateSearchCriteria searchCriteria, string searchValue, bool validOnly)
        {
            string serial = (searchValue ?? "").Replace(" ", "").TrimStart('0').ToUpperInvariant();
            X509Store store = new X509Store(StoreName.My, localMachineStore ? StoreLocation.LocalMachine : StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                foreach (X509Certificate2 cert in store.Certificates)
                {
                    if (cert.SerialNumber.TrimStart('0').ToUpperInvariant() == serial && cert.HasPrivateKey && (!validOnly || cert.NotBefore <= DateTime.Now && DateTime.Now <= cert.NotAfter))
                    {
                        return cert;
                    }
                }
                return null;
            }
            finally
            {
                store.Close();
            }
        }
    }
}
