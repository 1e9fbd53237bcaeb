// Stand-in for the program's hidden string table, which the source does not hold. It decodes
// nothing and holds no text: every id comes back as its decimal number, so equal ids give
// equal strings.
namespace y
{
    internal static class bs
    {
        internal static string dbk(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
