/*
 * Validates the lengths of the login input and records the result in IsLoginSuccess and
 * ErrorString for the page to read. LoginMe runs through LoginCommand with a LoginModel parameter.
 * It checks lengths only and makes no server call.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using CylaLia.Models;
using CylaLia.Services;
using CylaLia.Helpers;

namespace CylaLia.ViewModels
{
    public class LoginViewModel
    {
        public string ErrorString = "";
        public bool IsLoginSuccess = false;
        public ObservableCollection<LoginModel> Items { get; set; }
        public Command LoginCommand { get; set; }
        public LoginViewModel()
        {
            Items = new ObservableCollection<LoginModel>();
            // LoginMe contains no await and runs synchronously, so the fields are already set when
            // Execute returns.
            LoginCommand = new Command<LoginModel>(async (item) => await LoginMe(item));
        }

        async Task<bool> LoginMe(LoginModel item)
        {
            // The user id needs at least 5 characters: "abcd" fails, "abcde" passes, and null
            // fails.
            if (item.Userid == null || item.Userid.Length<5)
            {
                IsLoginSuccess = false;
                ErrorString = "Please verify UserId Length";
                return false;

            }
            // The password needs at least 3 characters. The first failing check sets its message
            // and returns early.
            if (item.Password == null || item.Password.Length < 3)
            {
                IsLoginSuccess = false;
                ErrorString = "Please verify Password Length";
                return false;
            }
            IsLoginSuccess = true;
            return true;
            
        }
    }
}
