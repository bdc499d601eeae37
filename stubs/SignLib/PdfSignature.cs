// Stand-in for the commercial SignLib library: SignLib.Pdf.PdfSignature, written from what Common's
// SignUtility calls. Loads the PDF with PDFsharp, draws the visible signature and signs it with a
// CMS (PKCS#7 detached, SHA-256 with RSA) made by CmsSigner.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;
using SignLib.Certificates;
using SignLib.SignInfo;

namespace SignLib.Pdf
{
    public enum SignatureImageType
    {
        Background,
        TextLeft,
        TextRight
    }

    public enum TextDirection
    {
        LeftToRight,
        RightToLeft
    }

    public class PdfDocumentProperties
    {
        internal PdfDocument Document;

        /// <summary>Password used by the next LoadPdfDocument.</summary>
        public string Password { get; set; }

        public int NumberOfPages
        {
            get { return Document.PageCount; }
        }

        /// <summary>Width (X) and height (Y) of a page, 1-based, in points.</summary>
        public Point DocumentPageSize(int page)
        {
            PdfPage p = Document.Pages[page - 1];
            return new Point((int)Math.Round(p.Width.Point), (int)Math.Round(p.Height.Point));
        }
    }

    public class PdfSignature
    {
        static readonly FileFontResolver Fonts = new FileFontResolver();
        PdfDocument document;

        /// <summary>The licence serial is accepted as it is.</summary>
        public PdfSignature(string serialNumber)
        {
            DocumentProperties = new PdfDocumentProperties();
            SignaturePage = 1;
        }

        public PdfDocumentProperties DocumentProperties { get; }
        public HashAlgorithm HashAlgorithm { get; set; }
        public X509Certificate2 DigitalSignatureCertificate { get; set; }
        public bool AppendSignature { get; set; }

        /// <summary>Pages are 1-based. SignatureAppearsOnAllPages, then SignaturePages, then SignaturePage decide.</summary>
        public int SignaturePage { get; set; }
        public List<int> SignaturePages { get; set; }
        public bool SignatureAppearsOnAllPages { get; set; }

        /// <summary>In points, from the page's lower-left corner: X, Y the lower-left corner of the box.</summary>
        public Rectangle SignatureAdvancedPosition { get; set; }
        public bool VisibleSignature { get; set; }
        public string SigningReason { get; set; }
        public string SigningLocation { get; set; }
        public string SignatureText { get; set; }
        public TextDirection TextDirection { get; set; }
        public byte[] SignatureImage { get; set; }
        public SignatureImageType SignatureImageType { get; set; }

        /// <summary>0: the largest size up to 10 points at which the text fits the box.</summary>
        public float FontSize { get; set; }

        /// <summary>TrueType file for the text; when missing, Arial of the system or DejaVu Sans.</summary>
        public string FontFile { get; set; }

        public void LoadPdfDocument(string fileName)
        {
            LoadPdfDocument(File.ReadAllBytes(fileName));
        }

        /// <summary>
        /// Throws IOException when the document needs a password (the owner password, as the
        /// document is rewritten) that was not set or is wrong.
        /// </summary>
        public void LoadPdfDocument(byte[] pdf)
        {
            document = PdfReader.Open(new MemoryStream(pdf), DocumentProperties.Password, PdfDocumentOpenMode.Modify, args => args.Abort = true);
            if (document == null)
            {
                throw new IOException("The PDF document needs a password.");
            }
            DocumentProperties.Document = document;
        }

        /// <summary>Returns the signed PDF.</summary>
        public byte[] ApplyDigitalSignature()
        {
            if (document == null)
            {
                throw new InvalidOperationException("No PDF document was loaded.");
            }
            X509Certificate2 cert = DigitalSignatureCertificate;
            if (cert == null)
            {
                throw new InvalidOperationException("No signing certificate was set.");
            }
            Func<byte[], byte[]> sign;
            if (cert.HasPrivateKey)
            {
                RSA rsa = cert.GetRSAPrivateKey();
                sign = data => rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
            else if (DigitalCertificate.UseExternalSignatureProvider != null)
            {
                IExternalSignature provider = DigitalCertificate.UseExternalSignatureProvider;
                sign = data => provider.ApplySignature(data, new Oid("2.16.840.1.101.3.4.2.1"));
            }
            else
            {
                throw new InvalidOperationException("The certificate has no private key and no external signature provider was set.");
            }

            List<int> pages = new List<int>();
            if (SignatureAppearsOnAllPages)
            {
                for (int i = 1; i <= document.PageCount; i++)
                {
                    pages.Add(i);
                }
            }
            else if (SignaturePages != null && SignaturePages.Count > 0)
            {
                pages.AddRange(SignaturePages);
            }
            else
            {
                pages.Add(SignaturePage);
            }

            Rectangle r = SignatureAdvancedPosition;
            XRect box = VisibleSignature ? new XRect(r.X, r.Y, r.Width, r.Height) : new XRect(0, 0, 0, 0);
            SignatureAppearance appearance = null;
            if (VisibleSignature)
            {
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = Fonts;
                }
                else if (!(GlobalFontSettings.FontResolver is FileFontResolver) && GlobalFontSettings.FallbackFontResolver == null)
                {
                    GlobalFontSettings.FallbackFontResolver = Fonts;
                }
                appearance = new SignatureAppearance(SignatureText, TextDirection == TextDirection.RightToLeft,
                    FileFontResolver.Find(FontFile), FontSize, SignatureImage, SignatureImageType);
                // The signature field shows on the first page; the other pages get the same drawing.
                for (int i = 1; i < pages.Count; i++)
                {
                    PdfPage page = document.Pages[pages[i] - 1];
                    using (XGraphics gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                    {
                        appearance.Draw(gfx, new XRect(box.X, page.Height.Point - box.Y - box.Height, box.Width, box.Height));
                    }
                }
            }

            DigitalSignatureOptions options = new DigitalSignatureOptions
            {
                Reason = SigningReason ?? "",
                Location = SigningLocation ?? "",
                PageIndex = pages[0] - 1,
                Rectangle = box,
                AppearanceHandler = appearance ?? new SignatureAppearance(null, false, null, 0, null, SignatureImageType.Background)
            };
            using (MemoryStream signedPdf = new MemoryStream())
            {
                DigitalSignatureHandler.ForDocument(document, new CmsSigner(cert, sign, () => SetPrintFlag(signedPdf)), options);
                document.Save(signedPdf, false);
                return signedPdf.ToArray();
            }
        }

        /// <summary>
        /// PDFsharp writes the signature widget with no flags, so printing leaves it out: before the
        /// digest, the field's empty /DR (of no use in a field) becomes /F 4 (Print), of the same length.
        /// </summary>
        static void SetPrintFlag(MemoryStream pdf)
        {
            byte[] bytes = pdf.GetBuffer();
            int i = Encoding.GetEncoding(28591).GetString(bytes, 0, (int)pdf.Length).LastIndexOf("/DR<<>>/Type/Annot/Subtype/Widget", StringComparison.Ordinal);
            if (i >= 0)
            {
                Encoding.ASCII.GetBytes("/F 4   ").CopyTo(bytes, i);
            }
        }
    }
}
