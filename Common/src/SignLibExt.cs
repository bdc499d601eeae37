/*
 * Reads X.509 certificates and token details from PKCS#11 smart cards, and produces RSA signatures
 * with a card's private key. SignCertificate is a plain record that turns into a comma-separated
 * string and back. ExternalSignature holds a module path, a PIN and a token serial. Each of its
 * public methods loads the module again, lists the slots that have a token present and opens its
 * own read-only session, so no session or login carries over between calls. To sign,
 * PKCS11SignatureCertificate must be set first: its thumbprint picks the certificate on the card,
 * that certificate's CKA_ID picks the private key, and the data is hashed and wrapped in a DER
 * DigestInfo before the card signs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;

using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using SignLib.Certificates;
using SignLib.SignInfo;
using PrinterPlusPlusSDK;

namespace Common
{
    /// <summary>
    /// Record of one configured signing certificate: display name, certificate text, token serial,
    /// PIN and a notary flag. It converts to a comma-joined string and back through GetCertString
    /// and the string constructor.
    /// </summary>
    public class SignCertificate
    {
        public string Name { get; set; }
        public string PIN { get; set; }
        public string SN { get; set; }

        public string Cert { get; set; }
        public string Notary { get; set; }

        public SignCertificate(string name, string cert, string pin, string sn, bool notary = false)
        {
            PIN = pin;
            Name = name;
            SN = sn;
            Cert = cert;
            // The flag is stored as the text "1" or "0", so it can be written straight into the
            // fifth field of GetCertString.
            Notary = notary ? "1" : "0";
        }


        /// <summary>
        /// Copies every field one by one; all of them are strings, so the copy holds no mutable
        /// state shared with the source.
        /// </summary>
        public SignCertificate(SignCertificate itm)
        {
            PIN = itm.PIN;
            Name = itm.Name;
            SN = itm.SN;
            Cert = itm.Cert;
            Notary = itm.Notary;
        }

        /// <summary>
        /// Field order is Name, Cert, SN, PIN, Notary, the same order the string constructor reads.
        /// For example, "Main,CertA,12345,0000,1" parses back to the same five values. A comma
        /// inside any field would shift every later field by one.
        /// </summary>
        public string GetCertString()
        {
            return $"{Name},{Cert},{SN},{PIN},{Notary}";
        }
        
        /// <summary>
        /// Needs at least three comma-separated fields; fewer makes the index c[2] throw. With
        /// exactly three fields, PIN becomes empty and Notary is not assigned. With four, Notary is
        /// "0". With five or more, the fifth field is used and any extra fields are ignored.
        /// </summary>
        public SignCertificate(string sCert)
        {
            string[] c = sCert.Split(',');

            Name = c[0];
            Cert = c[1];
            SN = c[2];
            // Count() on the split array gives the number of comma-separated fields. "A,B,C" gives
            // 3, so this branch sets the empty PIN.
            if (c.Count() < 4)
                PIN="";
            else
            {
                PIN = c[3];
                Notary = "0";
            }
            if (c.Count() == 4)
            {
                Notary = "0";
            }
            else if(c.Count()>4)
            {
                Notary = c[4];
            }


        }
    }

    /// <summary>
    /// Wraps one PKCS#11 module path, optionally with a PIN and a token serial. The serial selects
    /// which inserted token the certificate, serial and signing methods act on.
    /// </summary>
    public class ExternalSignature : IExternalSignature
    {
        private string _pkcs11LibraryPath;
        private string _smartCardPin;
        private string _smartCardSN;
        /// <summary>
        /// Returns the token serial given to the constructor, or null when the one-argument
        /// constructor was used.
        /// </summary>
        public string SN()
        {
            return _smartCardSN;
        }

        /// <summary>
        /// Leaves PIN and serial null. This suits enumeration through GetSmartCards, which never
        /// reads them. The serial-matching methods would compare token serials against null.
        /// </summary>
        public ExternalSignature(string pathToPKCS11Module)
        {
            _pkcs11LibraryPath = pathToPKCS11Module;
        }

        public ExternalSignature(string pathToPKCS11Module, string smartCardPin,
            string smartCardSN)
        {
            _pkcs11LibraryPath = pathToPKCS11Module;
            _smartCardPin = smartCardPin;
            _smartCardSN = smartCardSN;
        }

        /// <summary>
        /// X509v3 certificate of signatory related with PKCS#11 smart card private key.
        /// </summary>
        public X509Certificate2 PKCS11SignatureCertificate
        {
            // Must be assigned before ApplySignature or ApplySignature1. Both compare its
            // Thumbprint with each certificate on the token to find the key ID.
            get;
            set;
        }



        /// <summary>
        /// Lists every present token that holds at least one X.509 certificate, using the module
        /// path passed in rather than the stored one. No login happens, so only public objects are
        /// seen. No token gives an empty list; a token that fails at any step is skipped silently.
        /// </summary>
        public List<SmartCard> GetSmartCards(string pkcs11LibraryPath)
        {
            List<SmartCard> cards = new List<SmartCard>();
            X509Certificate2Collection col = new X509Certificate2Collection();

            using (Pkcs11 pkcs11 = new Pkcs11(pkcs11LibraryPath, AppType.MultiThreaded))
            {
                // Returns an empty list here, while the parameterless overload throws in the same
                // situation.
                if (pkcs11.GetSlotList(SlotsType.WithTokenPresent).Count == 0)
                    return cards;

                var slots = pkcs11.GetSlotList(SlotsType.WithTokenPresent);
                // Both tmpSlot and the slot list from the second GetSlotList call are reassigned
                // on every pass; tmpSlot only holds the slot currently being processed.
                Slot tmpSlot = slots[0];


                foreach (Slot slot in slots)
                {
                    SmartCard card = new SmartCard();
                    // The certificate collection is cleared on each pass, so its count below
                    // reflects only this token's certificates.
                    col.Clear();
                    tmpSlot = slot;
                    try
                    {
                        using (Session session = tmpSlot.OpenSession(SessionType.ReadOnly))
                        {

                            // Get token info
                            TokenInfo tokenInfo = slot.GetTokenInfo();
                            card.ManufacturerID = tokenInfo.ManufacturerId;
                            card.Model = tokenInfo.Model;
                            card.TokenLabel = tokenInfo.Label;
                            card.TokenSerial = tokenInfo.SerialNumber;
                            card.SlotDescription = tokenInfo.SlotId.ToString();

                            // Builds the expected location of the ido module next to the running
                            // assembly, used only for the card-type comparison below.
                            var path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                            path = string.Format(@"{0}\ido\idoPKCS.dll", path);



                            // The string comparison is exact and case-sensitive. The fixed system
                            // path gives type "1", the ido module beside the assembly gives "3",
                            // and any other path, including a differently cased one, gives "2".
                            if (pkcs11LibraryPath == @"c:\Windows\System32\asepkcs.dll")
                            { card.CardType = "1"; }
                            else if (pkcs11LibraryPath == path)
                            {
                                card.CardType = "3";
                            }
                            else { card.CardType = "2"; }

                            List<ObjectAttribute> attributes = new List<ObjectAttribute>();

                            attributes.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                            attributes.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));

                            // The card's certificate fields are overwritten for each certificate
                            // found, so a token with several certificates reports the values of
                            // the last one enumerated.
                            foreach (ObjectHandle certificate in session.FindAllObjects(attributes))
                            {

                                List<CKA> certAttributes = new List<CKA>();
                                certAttributes.Add(CKA.CKA_VALUE);
                                byte[] certAttrValue = session.GetAttributeValue(certificate, certAttributes)[0].GetValueAsByteArray();
                                X509Certificate2 x509 = new X509Certificate2(certAttrValue);
                                card.SerialNumber = x509.SerialNumber;
                                // This full issuer DN is replaced a few lines below by the
                                // issuer's CN alone.
                                card.IssuerName = x509.IssuerName.Name;
                                card.ValidFrom = x509.NotBefore.ToString();
                                card.ValidTo = x509.NotAfter.ToString();
                                // BouncyCastle parses the .NET issuer string so the O and CN
                                // values can be read separately. FirstOrDefault yields null when
                                // the attribute is absent.
                                X509Name issuer = new X509Name(x509.Issuer);
                                var o = issuer.GetValueList(X509Name.O).OfType<string>().FirstOrDefault();
                                card.IssuerOrganization = o;
                                var n = issuer.GetValueList(X509Name.CN).OfType<string>().FirstOrDefault();
                                card.IssuerName = n;

                                // The subject is split naively on ',' and '=', and only the key is
                                // trimmed. For "CN=Signer, O=Example", SubjectName is "Signer" and
                                // SubjectOrganization is "Example". A value that itself contains a
                                // comma or '=' is cut at that character.
                                var subDetails = x509.Subject.Split(',');
                                foreach (var s in subDetails)
                                {
                                    var sDetails = s.Split('=');
                                    if (sDetails[0].Trim() == "CN")
                                        card.SubjectName = sDetails[1];
                                    else if (sDetails[0].Trim() == "O")
                                        card.SubjectOrganization = sDetails[1];
                                }
                                col.Add(new X509Certificate2(certAttrValue));



                            }
                            // A token without certificates is not listed.
                            if (col.Count == 0)
                                continue;

                        }
                    }
                    catch (Exception ex) { continue; }

                    // Reached only when the session opened, every certificate parsed and at least
                    // one certificate was found. Any exception in the slot skips the card through
                    // the catch above, and the continue inside the using skips it when there are
                    // no certificates.
                    cards.Add(card);


                }
            }

            return cards;
        }

        /// <summary>
        /// Same enumeration as the overload above, but it uses the stored module path, throws when
        /// no token is present, and never sets CardType.
        /// </summary>
        public List<SmartCard> GetSmartCards()
        {
            List<SmartCard> cards = new List<SmartCard>();
            X509Certificate2Collection col = new X509Certificate2Collection();

            using (Pkcs11 pkcs11 = new Pkcs11(_pkcs11LibraryPath, AppType.MultiThreaded))
            {
                // The exception is thrown inside the using block, so the module is still disposed.
                if (pkcs11.GetSlotList(SlotsType.WithTokenPresent).Count == 0)
                    throw new CryptographicException("PKCS#11 smart card is not present.");

                var slots = pkcs11.GetSlotList(SlotsType.WithTokenPresent);
                Slot tmpSlot = slots[0];


                foreach (Slot slot in slots)
                {
                    SmartCard card = new SmartCard();
                    col.Clear();
                    tmpSlot = slot;
                    try
                    {
                        using (Session session = tmpSlot.OpenSession(SessionType.ReadOnly))
                        {

                            // Get token info
                            TokenInfo tokenInfo = slot.GetTokenInfo();
                            card.ManufacturerID= tokenInfo.ManufacturerId;
                            card.Model = tokenInfo.Model;
                            card.TokenLabel = tokenInfo.Label;
                            card.TokenSerial = tokenInfo.SerialNumber;
                            card.SlotDescription = tokenInfo.SlotId.ToString();


                            List<ObjectAttribute> attributes = new List<ObjectAttribute>();

                            attributes.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                            attributes.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));

                            foreach (ObjectHandle certificate in session.FindAllObjects(attributes))
                            {

                                List<CKA> certAttributes = new List<CKA>();
                                certAttributes.Add(CKA.CKA_VALUE);
                                byte[] certAttrValue = session.GetAttributeValue(certificate, certAttributes)[0].GetValueAsByteArray();
                                X509Certificate2 x509 = new X509Certificate2(certAttrValue);
                                card.SerialNumber = x509.SerialNumber;
                                card.IssuerName = x509.IssuerName.Name;
                                card.ValidFrom = x509.NotBefore.ToString();
                                card.ValidTo = x509.NotAfter.ToString();
                                X509Name issuer = new X509Name(x509.Issuer);
                                var o = issuer.GetValueList(X509Name.O).OfType<string>().FirstOrDefault();
                                card.IssuerOrganization = o;
                                var n = issuer.GetValueList(X509Name.CN).OfType<string>().FirstOrDefault();
                                card.IssuerName = n;

                                var subDetails = x509.Subject.Split(',');
                                foreach (var s in subDetails)
                                {
                                    var sDetails = s.Split('=');
                                    if (sDetails[0].Trim() == "CN")
                                        card.SubjectName = sDetails[1];
                                    else if (sDetails[0].Trim() == "O")
                                        card.SubjectOrganization = sDetails[1];
                                }
                                col.Add(new X509Certificate2(certAttrValue));


                            }
                            // The continue runs inside the using, so the session is closed before
                            // the loop moves to the next slot.
                            if (col.Count == 0)
                                continue;

                        }
                    }
                    catch(Exception ex) { continue; }

                    cards.Add(card); 


                }
            }
            
            return cards;
        }

        /// <summary>
        /// Logs in to the token whose serial matches the stored one and returns all its X.509
        /// certificates. Logging in with the PIN allows private certificate objects to be returned
        /// as well.
        /// </summary>
        public X509Certificate2Collection GetCertificatesFromSmartCard()
        {
            IO.Log("GetCertificatesFromSmartCard");
            X509Certificate2Collection tmp = new X509Certificate2Collection();

            // This is the only method that passes InitType.WithFunctionList when loading the
            // module; the others use the two-argument constructor.
            using (Pkcs11 pkcs11 = new Pkcs11(_pkcs11LibraryPath, AppType.MultiThreaded, InitType.WithFunctionList))
            {
                if (pkcs11.GetSlotList(SlotsType.WithTokenPresent).Count == 0)
                    throw new CryptographicException("PKCS#11 smart card is not present.");

                var slots = pkcs11.GetSlotList(SlotsType.WithTokenPresent);
                Slot tmpSlot = slots[0];


                foreach (Slot slot in slots)
                {

                        tmpSlot = slot;
                    try
                    {
                        TokenInfo tokenInfo = slot.GetTokenInfo();
                        // Tokens with another serial are skipped before any session is opened, so
                        // the PIN is only offered to the matching token.
                        if (_smartCardSN != tokenInfo.SerialNumber)
                            continue;
                        IO.Log("OpenSession");
                        using (Session session = tmpSlot.OpenSession(SessionType.ReadOnly))
                        {
                            // A wrong PIN or any later failure throws into the empty catch below.
                            // The loop then goes on to the remaining slots, and whatever
                            // certificates were already added stay in the collection.
                            session.Login(CKU.CKU_USER, _smartCardPin);

                            List<ObjectAttribute> attributes = new List<ObjectAttribute>();
                            attributes.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                            attributes.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));

                            foreach (ObjectHandle certificate in session.FindAllObjects(attributes))
                            {
                                List<CKA> certAttributes = new List<CKA>();
                                certAttributes.Add(CKA.CKA_VALUE);
                                byte[] certAttrValue = session.GetAttributeValue(certificate, certAttributes)[0].GetValueAsByteArray();
                                tmp.Add(new X509Certificate2(certAttrValue));

                            }
                        }
                        // Stops after the first matching token is read completely, so a second
                        // token with the same serial is never visited.
                        break;
                    } catch (Exception e) { }
                }

            }
            // An empty collection comes back when no token matched the serial or the login failed.
            return tmp;
        }

        /// <summary>
        /// Variant without per-slot error handling. When no token serial matches, tmpSlot keeps
        /// slots[0], so the first token receives the login and PIN. Any failure propagates to the
        /// caller.
        /// </summary>
        public X509Certificate2Collection GetCertificatesFromSmartCard1()
        {
            X509Certificate2Collection tmp = new X509Certificate2Collection();

            using (Pkcs11 pkcs11 = new Pkcs11(_pkcs11LibraryPath, AppType.MultiThreaded))
            {
                if (pkcs11.GetSlotList(SlotsType.WithTokenPresent).Count == 0)
                    throw new CryptographicException("PKCS#11 smart card is not present.");

                var slots = pkcs11.GetSlotList(SlotsType.WithTokenPresent);
                Slot tmpSlot = slots[0];


                foreach (Slot slot in slots)
                {

                    if (slot.GetTokenInfo().SerialNumber == _smartCardSN)
                    {
                        tmpSlot = slot;
                        break;
                    }
                }
                // Opens the session on the matched slot, or on the first slot when no serial
                // matched.
                using (Session session = tmpSlot.OpenSession(SessionType.ReadOnly))
                {
                    session.Login(CKU.CKU_USER, _smartCardPin);

                    List<ObjectAttribute> attributes = new List<ObjectAttribute>();

                    attributes.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                    attributes.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));

                    foreach (ObjectHandle certificate in session.FindAllObjects(attributes))
                    {
                        List<CKA> certAttributes = new List<CKA>();
                        certAttributes.Add(CKA.CKA_VALUE);
                        byte[] certAttrValue = session.GetAttributeValue(certificate, certAttributes)[0].GetValueAsByteArray();
                        tmp.Add(new X509Certificate2(certAttrValue));

                    }
                }
            }
            return tmp;
        }

        /// <summary>
        /// Apply signature on array of bytes using smart card certificate and private key.
        /// </summary>
        /// <param name="dataToSign">Data to be signed</param>
        /// <returns>RSA PKCS#1 signature of the data</returns>
        public byte[] ApplySignature1(byte[] dataToSign, Oid oid)
        {
            // The whole body is wrapped so that every failure, including a missing token, reaches
            // the caller as a plain Exception carrying a fixed prefix.
            try
            {
                using (Pkcs11 pkcs11 = new Pkcs11(_pkcs11LibraryPath, AppType.MultiThreaded))
                {
                    if (pkcs11.GetSlotList(SlotsType.WithTokenPresent).Count == 0)
                        throw new CryptographicException("PKCS#11 smart card is not present.");

                    var slots = pkcs11.GetSlotList(SlotsType.WithTokenPresent);
                    Slot tmpSlot = slots[0];


                    foreach (Slot slot in slots)
                    {

                        // As in GetCertificatesFromSmartCard1, the first slot is used when no
                        // serial matches.
                        if (slot.GetTokenInfo().SerialNumber == _smartCardSN)
                        {
                            tmpSlot = slot;
                            break;
                        }
                    }

                    using (Session session = tmpSlot.OpenSession(SessionType.ReadOnly))
                    {
                        session.Login(CKU.CKU_USER, _smartCardPin);

                        List<ObjectAttribute> attributes = new List<ObjectAttribute>();
                        attributes.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                        attributes.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));


                        List<ObjectHandle> certificates = session.FindAllObjects(attributes);

                        // keyID stays null when no certificate's thumbprint equals that of
                        // PKCS11SignatureCertificate.
                        string keyID = null;

                        foreach (ObjectHandle certificate in certificates)
                        {
                            List<CKA> foundAttributes = new List<CKA>();
                            foundAttributes.Add(CKA.CKA_VALUE);
                            foundAttributes.Add(CKA.CKA_ID);
                            List<ObjectAttribute> values = session.GetAttributeValue(certificate, foundAttributes);
                            byte[] certAttrValue = values[0].GetValueAsByteArray();
                            // This is the step that needs PKCS11SignatureCertificate to be set. If
                            // it is null, the property access throws and the error ends up in the
                            // wrapper message.
                            if (PKCS11SignatureCertificate.Thumbprint == new X509Certificate2(certAttrValue).Thumbprint)
                            {
                                // The key ID is turned into a hex string because == on byte arrays
                                // compares references. Strings compare by content, so a
                                // certificate and a key sharing the same CKA_ID match.
                                keyID = ConvertUtils.BytesToHexString(values[1].GetValueAsByteArray());
                                break;
                            }

                        }



                        List<ObjectAttribute> attributes2 = new List<ObjectAttribute>();
                        attributes2.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY));
                        List<CKA> foundAttributes2 = new List<CKA>();
                        foundAttributes2.Add(CKA.CKA_ID);

                        List<ObjectHandle> privateKeys = session.FindAllObjects(attributes2);

                        foreach (ObjectHandle privateKey in privateKeys)
                        {
                            // A private key is chosen only when its CKA_ID hex equals the
                            // certificate's. The first such key signs and returns at once.
                            if (ConvertUtils.BytesToHexString(session.GetAttributeValue(privateKey, foundAttributes2)[0].GetValueAsByteArray()) == keyID)
                            {
                                byte[] dataHash = null;
                                byte[] digestInfo = null;
                                dataHash = ComputeDigest(dataToSign, oid.Value);

                                // CKM_RSA_PKCS only applies PKCS#1 v1.5 padding to its input, so
                                // the hash and the DER DigestInfo must be built here, before
                                // signing. Otherwise the signature would not verify as a standard
                                // RSA signature over the data.
                                digestInfo = CreateDigestInfo(dataHash,oid.Value);

                                //Create Mechanism structure that decides which signature shceme will be used
                                Mechanism rsaMechanism = new Mechanism(CKM.CKM_RSA_PKCS);

                                return session.Sign(rsaMechanism, privateKey, digestInfo);


                            }
                        }


                    }
                }

                // Reached when no private key on the chosen token carries the certificate's ID.
                throw new Exception("Private key was not found.");
            }
            catch (Exception ex)
            {
                // Only the inner message is kept; the original exception type and stack trace are
                // dropped.
                throw new Exception("PKCS#11 signature cannot be performed: " + ex.Message);
            }

        }



        /// <summary>
        /// Without sCert, it returns the serial of the last token whose session opened without
        /// error. With sCert, it returns the serial of the first token whose first certificate has
        /// a DNS-type name equal to sCert, or "" when none matches. The PIN argument is never used
        /// to log in.
        /// </summary>
        public string GetSerialNumber(string sPin,string sCert="")
        {
            IO.Log("GetSerialNumber");
            string sResult = "";
            X509Certificate2Collection tmp = new X509Certificate2Collection();
            using (Pkcs11 pkcs11 = new Pkcs11(_pkcs11LibraryPath, AppType.MultiThreaded))
            {
                if (pkcs11.GetSlotList(SlotsType.WithTokenPresent).Count == 0)
                    throw new CryptographicException("PKCS#11 smart card is not present.");

                var slots = pkcs11.GetSlotList(SlotsType.WithTokenPresent);
                Slot tmpSlot = slots[0];


                foreach (Slot slot in slots)
                {

                    tmpSlot = slot;
                    tmp.Clear();
                    try
                    {
                        
                        IO.Log("OpenSession");
                        using (Session session = tmpSlot.OpenSession(SessionType.ReadOnly))
                        {
                            TokenInfo tokenInfo = slot.GetTokenInfo();
                            // sResult is overwritten on each successful slot, which is why,
                            // without sCert, the last such token wins.
                            sResult = tokenInfo.SerialNumber;


                            // Certificates are read only when a name to match was given; otherwise
                            // the loop just records serials.
                            if(sCert.Length>0)
                            {
                                List<ObjectAttribute> attributes = new List<ObjectAttribute>();
                                attributes.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                                attributes.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));

                                foreach (ObjectHandle certificate in session.FindAllObjects(attributes))
                                {
                                    List<CKA> certAttributes = new List<CKA>();
                                    certAttributes.Add(CKA.CKA_VALUE);
                                    byte[] certAttrValue = session.GetAttributeValue(certificate, certAttributes)[0].GetValueAsByteArray();
                                    tmp.Add(new X509Certificate2(certAttrValue));

                                }

                                // tmp holds the current token's certificates; its first one is compared.
                                if (tmp.Count == 0)
                                    continue;

                                // Only tmp[0], the first certificate the token enumerates, is
                                // compared. GetNameInfo with DnsName reads the certificate's DNS
                                // name, which may come from its subject alternative name.
                                if ((sCert.Length == 0) || (tmp[0].GetNameInfo(X509NameType.DnsName, false) == sCert))
                                    return tokenInfo.SerialNumber;
                            }
                        }
                        
                    }
                    catch (Exception ex) { continue; }
                }
                // With sCert given and nothing matched, the result is the empty string rather than
                // the last serial seen.
                if(sCert.Length>0)
                    return "";
            }

            // An empty string here means that no token session opened successfully.
            return sResult;
        }


        /// <summary>
        /// Apply signature on array of bytes using smart card certificate and private key.
        /// </summary>
        /// <param name="dataToSign">Data to be signed</param>
        /// <returns>RSA PKCS#1 signature of the data</returns>
        public byte[] ApplySignature(byte[] dataToSign, Oid oid)
        {
            // Signs with the key of the token whose serial matches the stored one. Unlike
            // ApplySignature1, it never falls back to the first slot. A failure inside the
            // matching token, such as a wrong PIN, is swallowed per slot and ends as "Private key
            // was not found".
            IO.Log("ApplySignature");
            try
            {
                using (Pkcs11 pkcs11 = new Pkcs11(_pkcs11LibraryPath, AppType.MultiThreaded))
                {
                    if (pkcs11.GetSlotList(SlotsType.WithTokenPresent).Count == 0)
                        throw new CryptographicException("PKCS#11 smart card is not present.");

                    var slots = pkcs11.GetSlotList(SlotsType.WithTokenPresent);
                    Slot tmpSlot = slots[0];


                    foreach (Slot slot in slots)
                    {
                        tmpSlot = slot;
                        try
                        {
                            TokenInfo tokenInfo = slot.GetTokenInfo();
                            // The PIN is only sent to the token with the stored serial; every
                            // other slot is skipped before a session opens.
                            if (_smartCardSN != tokenInfo.SerialNumber)
                                continue;
                            IO.Log("OpenSession");
                            using (Session session = tmpSlot.OpenSession(SessionType.ReadOnly))
                            {
                                session.Login(CKU.CKU_USER, _smartCardPin);

                                List<ObjectAttribute> attributes = new List<ObjectAttribute>();
                                attributes.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                                attributes.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));


                                List<ObjectHandle> certificates = session.FindAllObjects(attributes);

                                string keyID = null;

                                foreach (ObjectHandle certificate in certificates)
                                {
                                    List<CKA> foundAttributes = new List<CKA>();
                                    foundAttributes.Add(CKA.CKA_VALUE);
                                    foundAttributes.Add(CKA.CKA_ID);
                                    var values = session.GetAttributeValue(certificate, foundAttributes);
                                    byte[] certAttrValue = values[0].GetValueAsByteArray();
                                    if (PKCS11SignatureCertificate.Thumbprint == new X509Certificate2(certAttrValue).Thumbprint)
                                    {
                                        keyID = ConvertUtils.BytesToHexString(values[1].GetValueAsByteArray());
                                        break;
                                    }


                                }



                                List<ObjectAttribute> attributes2 = new List<ObjectAttribute>();
                                attributes2.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY));
                                List<CKA> foundAttributes2 = new List<CKA>();
                                foundAttributes2.Add(CKA.CKA_ID);

                                List<ObjectHandle> privateKeys = session.FindAllObjects(attributes2);

                                foreach (ObjectHandle privateKey in privateKeys)
                                {
                                    // Same ID match as in ApplySignature1. The hash algorithm
                                    // comes from oid.Value, so the caller's OID decides both the
                                    // digest and the DigestInfo algorithm field.
                                    if (ConvertUtils.BytesToHexString(session.GetAttributeValue(privateKey, foundAttributes2)[0].GetValueAsByteArray()) == keyID)
                                    {
                                        byte[] dataHash = null;
                                        byte[] digestInfo = null;
                                        dataHash = ComputeDigest(dataToSign, oid.Value);

                                        IO.Log("CreateDigestInfo");
                                        digestInfo = CreateDigestInfo(dataHash, oid.Value);

                                        IO.Log("Mechanism rsaMechanism");

                                        //Create Mechanism structure that decides which signature shceme will be used
                                        Mechanism rsaMechanism = new Mechanism(CKM.CKM_RSA_PKCS);

                                        // On success the signature returns from inside the using
                                        // blocks, so the session and the module are still
                                        // disposed.
                                        return session.Sign(rsaMechanism, privateKey, digestInfo);


                                    }
                                }


                            }
                            // After the matching token is handled without finding a key, the loop
                            // stops, and the throw below reports the missing key. Exceptions
                            // thrown inside the slot are caught on the next line and move on to
                            // the next slot.
                            break;
                        } catch (Exception e){continue; }




                    }
                }

                // Thrown when no token matched, when the matching token had no key with the
                // certificate's ID, or when that token failed inside the per-slot try.
                throw new Exception("Private key was not found.");
            }
            catch (Exception ex)
            {
                throw new Exception("PKCS#11 signature cannot be performed: " + ex.Message);
            }

        }




        /// <summary>
        /// Computes digest on data that will be signed.
        /// </summary>
        private byte[] ComputeDigest(byte[] message, string hashOid)
        {
            // Only the four OIDs tested below select a hash algorithm. The catch only rethrows, so
            // exceptions reach the caller unchanged.
            try
            {
                HashAlgorithm hashAlgorithm = null;

                if (hashOid == "1.3.14.3.2.26")
                {
                    hashAlgorithm = new SHA1Managed();
                }

                if (hashOid == "2.16.840.1.101.3.4.2.1")
                {
                    hashAlgorithm = new SHA256Managed();
                }

                if (hashOid == "2.16.840.1.101.3.4.2.2")
                {
                    hashAlgorithm = new SHA384Managed();
                }

                if (hashOid == "2.16.840.1.101.3.4.2.3")
                {
                    hashAlgorithm = new SHA512Managed();
                }
                // The input is hashed in one call, so the whole message must fit in memory.
                // SHA-256 gives 32 bytes and SHA-512 gives 64.
                return hashAlgorithm.ComputeHash(message);
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Builds the DER DigestInfo that PKCS#1 v1.5 signs: a SEQUENCE of the AlgorithmIdentifier
        /// (OID with NULL parameters) and the hash as an OCTET STRING. For SHA-256, this adds a
        /// 19-byte prefix to the 32-byte hash, giving 51 bytes.
        /// </summary>
        private byte[] CreateDigestInfo(byte[] hash, string hashOid)
        {
            //OID : 1.3.14.3.2.26 = "SHA1"
            //OID : 2.16.840.1.101.3.4.2.1 = "SHA256"
            //OID : 2.16.840.1.101.3.4.2.2 = "SHA384"
            //OID : 2.16.840.1.101.3.4.2.3 = "SHA512"

            //Convert digest to DER encoded structure
            AlgorithmIdentifier algoSHA = new AlgorithmIdentifier(new DerObjectIdentifier(hashOid), DerNull.Instance);
            // The OID passed here must match the algorithm ComputeDigest used. Both receive the
            // same oid.Value from the signing methods, so they agree.
            return new DigestInfo(algoSHA, hash).GetDerEncoded();
        }


    }


}
