using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// A licence key: 25 hexadecimal characters, the expiry date (yyyyMMdd, "00000000" for no
    /// expiry), the number of devices (2), a random part (7) and a check value (8) over the rest,
    /// so that a mistyped or made-up key fails Load.
    /// </summary>
    public class LicenseUtility
    {
        /// <summary>
        /// Marks a key with no expiry. Generate writes it as "00000000", and Load turns that back
        /// into this value.
        /// </summary>
        public static DateTime UnlimitedTime = DateTime.MaxValue.Date;
        private const int nTrialDays = 30;

        public DateTime ExpiredDate { get; set; }
        public int Devices { get; set; }
        private string sRandom = "0000000";

        /// <summary>
        /// The trial licence made on the first run: one device, 30 days from today.
        /// </summary>
        public static LicenseUtility GenerateTemporary()
        {
            try
            {
                byte[] bytes = new byte[4];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(bytes);
                }
                LicenseUtility lu = new LicenseUtility();
                lu.ExpiredDate = DateTime.Now.Date.AddDays(nTrialDays);
                lu.Devices = 1;
                // 32 random bits as 8 hex digits with the first dropped, leaving 7 characters:
                // "0A1B2C3D" gives "A1B2C3D".
                lu.sRandom = BitConverter.ToUInt32(bytes, 0).ToString("X8").Substring(1);
                return lu;
            }
            catch (Exception ex)
            {
                Global.Write2Log("GenerateTemporary failed : " + ex.Message);
                return null;
            }
        }

        public string Generate()
        {
            string sDate = ExpiredDate == UnlimitedTime ? "00000000" : ExpiredDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            // Devices becomes two hex digits, so 1 gives "01". From 256 up there are three digits
            // and the key outgrows the 25 characters Load accepts.
            string sBody = sDate + Devices.ToString("X2") + sRandom;
            return sBody + Check(sBody);
        }

        public bool Load(string sKey)
        {
            if (sKey == null || sKey.Length != 25)
                return false;
            // Check gives upper-case hex, so upper-casing first lets a key typed in lower case
            // pass.
            sKey = sKey.ToUpperInvariant();
            string sBody = sKey.Substring(0, 17);
            int nDevices;
            DateTime dt = UnlimitedTime;
            // If any part fails, the fields keep their previous values.
            if (Check(sBody) != sKey.Substring(17)
                || !int.TryParse(sBody.Substring(8, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out nDevices)
                || (sBody.Substring(0, 8) != "00000000" && !DateTime.TryParseExact(sBody.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)))
                return false;
            ExpiredDate = dt;
            Devices = nDevices;
            sRandom = sBody.Substring(10);
            return true;
        }

        private static string Check(string sBody)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // The check value is the first 4 bytes of SHA-256 over a fixed prefix plus the
                // body, written as 8 hex digits. Changing the prefix or the length makes every
                // issued key fail Load.
                byte[] hash = sha.ComputeHash(Encoding.ASCII.GetBytes("Security licence " + sBody));
                return BitConverter.ToString(hash, 0, 4).Replace("-", "");
            }
        }
    }
}
