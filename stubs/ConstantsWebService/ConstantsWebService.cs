// Stand-in for the maker's constants web service, which can't be had here: one HTTP server on
// loopback that keeps each upload it gets, in memory, and answers whether it kept it.
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Builder;

namespace ConstantsWebService
{
    /// <summary>
    /// One upload as the loader sends it.
    /// </summary>
    public class UploadedConstant
    {
        public int ConstantID { get; set; }
        public int GaugeSerialNo { get; set; }
        public string Constant { get; set; }
        public int LicenseID { get; set; }
        public string CustomerName { get; set; }
        public int UserDefinedNumber { get; set; }
        public int? CustomerID { get; set; }
    }

    public static class ConstantsService
    {
        /// <summary>
        /// The uploads kept since the server started.
        /// </summary>
        private static readonly ConcurrentQueue<UploadedConstant> kept = new ConcurrentQueue<UploadedConstant>();

        /// <summary>
        /// POST api/constants keeps an upload and answers true; one with no Constant or no serial
        /// number is refused with false.
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            WebApplication app = WebApplication.Create(args);
            app.MapPost("/api/constants", (UploadedConstant upload) =>
            {
                if (string.IsNullOrEmpty(upload.Constant) || upload.GaugeSerialNo == 0)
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
