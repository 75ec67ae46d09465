/*
 * Starts the constants web service in process, puts its address in an environment variable, and
 * checks that a model with constants is accepted while one without is refused.
 */
using System;
using System.Linq;
using ConstantsWebService;
using Jalredex.PlusLoader.Library;
using Jalredex.PlusLoader.Library.Model;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Jalredex.PlusLoader.Library.Tests
{
    public class WebServiceTests
    {
        [Fact]
        public async System.Threading.Tasks.Task Upload_is_kept_and_one_without_constants_is_refused()
        {
            // Port 0 lets the OS pick a free port; the real address is read after start.
            WebApplication service = ConstantsService.Create(new[] { "--urls", "http://127.0.0.1:0" });
            await service.StartAsync();
            try
            {
                Environment.SetEnvironmentVariable("PLUSLOADER_WEBSERVICE_URL", service.Urls.Single());

                Assert.True(WebServiceHelper.UploadConstants(new CalibrationWebServiceModel { GaugeSerialNo = 12345, Constant = "3430,12345" }));
                Assert.False(WebServiceHelper.UploadConstants(new CalibrationWebServiceModel { GaugeSerialNo = 12345 }));
            }
            finally
            {
                // Stopping in finally shuts the host down even when an assertion fails.
                await service.StopAsync();
            }
        }
    }
}
