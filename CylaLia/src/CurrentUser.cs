/*
 * Holds process-wide session state: the API base address, read from RESULTS_API_URL with a fixed
 * fallback, plus the roll number, player id and bearer token.
 */
namespace CylaLia
{
    public static class CurrentUser
    {
        public static string ApiUrl
        {
            get
            {
                return System.Environment.GetEnvironmentVariable("RESULTS_API_URL") ?? "https://results-api.example/api/";
            }
        }
        public static string RollNo { get; set; }
        public static string PlayerId { get; set; }
        /// <summary>
        /// MyHttp adds this as a bearer header only when it is longer than 50 characters.
        /// </summary>
        public static string Token { get; set; }
    }
}
