/*
 * Declares an empty internal class in the System.Web namespace.
 */
namespace System.Web
{
    internal class WebUtility
    {
    }
}
