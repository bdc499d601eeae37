namespace Common
{
    /// <summary>
    /// The settings' SignType (the sign-type list: None, SmartSign, DirectSign, ImageOnly, SecureLogic).
    /// </summary>
    public enum SignType
    {
        SmartSign = 1,
        Direct = 2,
        ImageOnly = 3
    }

    public enum Language
    {
        Hebrew = 1
    }

    /// <summary>
    /// Configure._SNCert ("SN From Certificate"): 1 takes the certificate by serial number from the store.
    /// </summary>
    public enum UseCert
    {
        Smart = 0,
        SN = 1
    }

    public enum MessageType
    {
        None = 0
    }

    public static class StringExtensions
    {
        public static int ToInt(this string s)
        {
            return System.Convert.ToInt32(s);
        }
    }
}
