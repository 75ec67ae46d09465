using System;
using System.Net.Http;
using System.Net.Http.Json;
using Jalredex.PlusLoader.Library.Model;

namespace Jalredex.PlusLoader.Library
{
    /// <summary>
    /// Sends a copy of uploaded constants to the maker's constants web service.
    /// </summary>
    public static class WebServiceHelper
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// The service's address; the environment variable PLUSLOADER_WEBSERVICE_URL sets it.
        /// </summary>
        private static Uri ServiceUrl =>
            new Uri(Environment.GetEnvironmentVariable("PLUSLOADER_WEBSERVICE_URL") ?? "http://localhost:5000/");

        /// <summary>
        /// Posts the model and returns whether the service stored it; a failed request throws.
        /// </summary>
        public static bool UploadConstants(CalibrationWebServiceModel calibration)
        {
            HttpResponseMessage response = client.PostAsJsonAsync(new Uri(ServiceUrl, "api/constants"), calibration).GetAwaiter().GetResult();
            response.EnsureSuccessStatusCode();
            return response.Content.ReadFromJsonAsync<bool>().GetAwaiter().GetResult();
        }
    }
}
