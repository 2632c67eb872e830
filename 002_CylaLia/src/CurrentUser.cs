namespace CylaLia
{
    public static class CurrentUser
    {
        public static string ApiUrl
        {
            get
            {
                return "https://results-api.example/api/";
            }
        }
        public static string RollNo { get; set; }
        public static string PlayerId { get; set; }
        public static string Token { get; set; }
    }
}
