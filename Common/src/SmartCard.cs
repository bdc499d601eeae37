namespace Common
{
    /// <summary>
    /// A card (token) found on a PKCS#11 slot and the certificate it holds, as GetSmartCards fills it.
    /// </summary>
    public class SmartCard
    {
        public string ManufacturerID { get; set; }
        public string Model { get; set; }
        public string TokenLabel { get; set; }
        public string TokenSerial { get; set; }
        public string SlotDescription { get; set; }
        public string CardType { get; set; }
        public string SerialNumber { get; set; }
        public string IssuerName { get; set; }
        public string IssuerOrganization { get; set; }
        public string SubjectName { get; set; }
        public string SubjectOrganization { get; set; }
        public string ValidFrom { get; set; }
        public string ValidTo { get; set; }
    }
}
