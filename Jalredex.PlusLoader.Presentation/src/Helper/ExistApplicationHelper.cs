/*
 * Declares an empty helper class whose only member is a parameterless constructor.
 */
namespace Jalredex.PlusLoader.Presentation.Helper
{
    public class ExistApplicationHelper
    {
        public ExistApplicationHelper() { }
    }
}
