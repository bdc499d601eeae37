using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// The notary registry's reply to a datastore_search query (FindLicense).
    /// </summary>
    public class NotorionResponse
    {
        public bool success { get; set; }
        public NotorionResult result { get; set; }
    }

    public class NotorionResult
    {
        public List<Dictionary<string, object>> records { get; set; }
    }
}
