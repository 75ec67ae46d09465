/*
 * Checks that the gauge text encoding alters printable text, keeps the CR LF ending and undoes
 * itself when applied twice.
 */
using System.Linq;
using Jalredex.PlusLoader.Library;
using Xunit;

namespace Jalredex.PlusLoader.Library.Tests
{
    public class GaugeLinkTests
    {
        [Fact]
        public void Encoding_changes_the_text_keeps_CR_LF_and_undoes_itself()
        {
            // All 95 printable ASCII characters, space (32) through tilde (126), then CR LF.
            string line = new string(Enumerable.Range(' ', 95).Select(c => (char) c).ToArray()) + "\r\n";

            string encoded = PlusLoaderCommunicationHelper.EncryptDecryptContants(line);

            Assert.Equal(line.Length - 2, encoded.IndexOfAny(new[] { '\r', '\n' }));
            Assert.EndsWith("\r\n", encoded);
            // Exactly one printable character encodes to itself.
            Assert.Equal(1, encoded.Zip(line).Count(pair => pair.First == pair.Second && pair.First != '\r' && pair.First != '\n'));
            Assert.Equal(line, PlusLoaderCommunicationHelper.EncryptDecryptContants(encoded));
        }
    }
}
