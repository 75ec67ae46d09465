/*
 * Carries one settable string of content to print, with no behaviour of its own.
 */
namespace Jalredex.PlusLoader.Library.Model
{
    public class Print
    {
        public string Content { get; set; }
    }
}
