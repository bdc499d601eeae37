// Stand-in for the commercial SignLib library: the CMS (PKCS#7 detached, SHA-256 with RSA) that
// PDFsharp writes into the signature, built with BouncyCastle; the RSA value comes from sign().
using System;
using System.IO;
using System.Security.Cryptography;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;
using X509NameType = System.Security.Cryptography.X509Certificates.X509NameType;
using System.Threading.Tasks;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.X509;
using PdfSharp.Pdf.Signatures;
using AlgorithmIdentifier = Org.BouncyCastle.Asn1.X509.AlgorithmIdentifier;
using Attribute = Org.BouncyCastle.Asn1.Cms.Attribute;
using ContentInfo = Org.BouncyCastle.Asn1.Cms.ContentInfo;
using PkcsObjectIdentifiers = Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers;
using SignerInfo = Org.BouncyCastle.Asn1.Cms.SignerInfo;

namespace SignLib.Pdf
{
    class CmsSigner : IDigitalSigner
    {
        readonly X509Certificate2 cert;
        readonly Func<byte[], byte[]> sign;
        readonly Action beforeDigest;

        /// <summary>beforeDigest runs on the written PDF before its byte ranges are hashed.</summary>
        public CmsSigner(X509Certificate2 cert, Func<byte[], byte[]> sign, Action beforeDigest)
        {
            this.cert = cert;
            this.sign = sign;
            this.beforeDigest = beforeDigest;
        }

        public string CertificateName
        {
            get { return cert.GetNameInfo(X509NameType.SimpleName, false); }
        }

        public Task<int> GetSignatureSizeAsync()
        {
            return Task.FromResult(cert.RawData.Length + 2048);
        }

        /// <summary>stream: the PDF's byte ranges to sign.</summary>
        public Task<byte[]> GetSignatureAsync(Stream stream)
        {
            byte[] hash;
            beforeDigest();
            stream.Position = 0;
            using (SHA256 sha = SHA256.Create())
            {
                hash = sha.ComputeHash(stream);
            }
            X509Certificate bc = new X509CertificateParser().ReadCertificate(cert.RawData);
            AlgorithmIdentifier sha256 = new AlgorithmIdentifier(NistObjectIdentifiers.IdSha256, DerNull.Instance);
            DerSet attributes = new DerSet(new Asn1EncodableVector(
                new Attribute(CmsAttributes.ContentType, new DerSet(CmsObjectIdentifiers.Data)),
                new Attribute(CmsAttributes.SigningTime, new DerSet(new Time(DateTime.UtcNow))),
                new Attribute(CmsAttributes.MessageDigest, new DerSet(new DerOctetString(hash)))));
            byte[] rsa = sign(attributes.GetEncoded(Asn1Encodable.Der));
            SignerInfo signer = new SignerInfo(new SignerIdentifier(new IssuerAndSerialNumber(bc.IssuerDN, bc.SerialNumber)),
                sha256, attributes, new AlgorithmIdentifier(PkcsObjectIdentifiers.RsaEncryption, DerNull.Instance), new DerOctetString(rsa), null);
            SignedData data = new SignedData(new DerSet(sha256), new ContentInfo(CmsObjectIdentifiers.Data, null),
                new DerSet(bc.CertificateStructure), null, new DerSet(signer));
            return Task.FromResult(new ContentInfo(CmsObjectIdentifiers.SignedData, data).GetEncoded(Asn1Encodable.Der));
        }
    }
}
