/*
 * Static calls to the results API: announcements after a given id, the tabulation list, an extra
 * PDF lookup and token generation. Each builds its address from CurrentUser.ApiUrl and delegates
 * to MyHttp. String query values are escaped, and null is sent as an empty value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CylaLia.Models;
using CylaLia.Database;
using Plugin.SecureStorage;

namespace CylaLia.Services
{
    public class AnnoucementService
    {
        public async static Task<List<AnnoucementsModel>> GetAnnoucements(int AnnouceId)
        {
            // The id is an int and is appended without escaping; for example, 42 gives
            // Annoucements/GetAnnouce/?AnnouceId=42.
            return await MyHttp.FetchSingleAPIDataAsync<List<AnnoucementsModel>>(CurrentUser.ApiUrl + "Annoucements/GetAnnouce/?AnnouceId=" + AnnouceId);
        }

        public static List<TabulationModel> GetTabulation(string Type, string RollNo)
        {
            return MyHttp.FetchSingleAPIData<List<TabulationModel>>(CurrentUser.ApiUrl + "Annoucements/GetTabu/?Type=" + Uri.EscapeDataString(Type ?? "") + "&RollNo=" + Uri.EscapeDataString(RollNo ?? ""));
        }

        public async static Task<string> ExtraPDF(string PDFLink, string RollNo)
        {
            // The reply is deserialized directly to string, so the API's JSON body must be a
            // string value.
            return await MyHttp.FetchSingleAPIDataAsync<string>(CurrentUser.ApiUrl + "Annoucements/ExtraPDF/?PDFLink=" + Uri.EscapeDataString(PDFLink ?? "") + "&RollNo=" + Uri.EscapeDataString(RollNo ?? ""));
        }
        public class Token
        {
            public string token { get; set; }
        }
        public static AnnoucementService.Token MyAuth(string UserId,string Password)
        {
            try 
            {
                // Any failure, including a rejected login, returns null instead of throwing, so
                // callers must check for null before reading token.
                return MyHttp.FetchSingleAPIData<Token>(CurrentUser.ApiUrl + "MyAuth/GenerateToken/", new { UserId, Password }); 
            }
            catch(Exception)
            {
                return null;
            }
        }
    }
}
