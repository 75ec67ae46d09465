/*
 * Checks that online activation of a new license fails and leaves it invalid.
 */
using Jalredex.PlusLoader.Library;
using Xunit;

namespace Jalredex.PlusLoader.Library.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void Activation_is_refused_with_a_text_and_code_error()
        {
            var license = new PlusLoaderLicense();

            Assert.False(license.ActivateOnline(1234, "password"));
            // The error text's second colon-separated field holds the code.
            Assert.Equal("5008", license.LastError.ErrorString.Split(':')[1]);
            Assert.False(license.IsValid());
        }
    }
}
