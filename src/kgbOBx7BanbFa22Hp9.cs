// Plain stand-in for the class where the code hides its own strings (its original is not in the
// repository): it returns an empty string for every id and decodes nothing.
namespace btFy13pd5uf4WC4h18
{
    internal static class kgbOBx7BanbFa22Hp9
    {
        internal static string ol99ukmDA(int id)
        {
            return string.Empty;
        }
    }
}
