/*
 * Carries the user id and password entered for login; LoginViewModel checks only their lengths.
 */
namespace CylaLia.Models
{
    public class LoginModel
    {
        public string Userid { get; set; }
        public string Password { get; set; }
    }
}
