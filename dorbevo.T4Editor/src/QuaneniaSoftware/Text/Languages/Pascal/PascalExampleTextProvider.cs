/*
 * Returns the Pascal sample text, resolved from a string id on every read.
 */
namespace QuaneniaSoftware.Text.Languages.Pascal
{
    public class PascalExampleTextProvider : IExampleTextProvider
    {
        public string ExampleText
        {
            get
            {
                return Support.StringResolver.ResolveString(50871);
            }
        }
    }
}
