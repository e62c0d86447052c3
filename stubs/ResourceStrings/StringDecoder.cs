/*
 * STAND-IN for the product's hidden string store. It decodes nothing: GetString(id) returns the
 * id itself as text. The tree-view images beside this file are embedded under those keys.
 */
namespace ResourceStrings
{
    public static class StringDecoder
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
