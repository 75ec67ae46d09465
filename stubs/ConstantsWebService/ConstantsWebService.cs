// Stand-in for the maker's constants web service, which can't be had here: one HTTP server on
// loopback that keeps each upload it gets, in memory, and answers whether it kept it.
using System.Collections.Concurrent;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;

namespace ConstantsWebService
{
    public static class ConstantsService
    {
        /// <summary>
        /// The uploads kept since the server started, as they came.
        /// </summary>
        private static readonly ConcurrentQueue<JsonElement> kept = new ConcurrentQueue<JsonElement>();

        /// <summary>
        /// POST api/constants keeps an upload and answers true; one with no constant or no gauge
        /// serial number is refused with false.
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            WebApplication app = WebApplication.Create(args);
            app.MapPost("/api/constants", (JsonElement upload) =>
            {
                if (!upload.TryGetProperty("constant", out JsonElement constant) || string.IsNullOrEmpty(constant.GetString())
                    || !upload.TryGetProperty("gaugeSerialNo", out JsonElement serialNo) || serialNo.GetInt32() == 0)
                {
                    return false;
                }

                kept.Enqueue(upload);
                return true;
            });
            return app;
        }

        public static void Main(string[] args)
        {
            Create(args).Run();
        }
    }
}
