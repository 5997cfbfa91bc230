// Stand-in for the program's hidden string table: the real text is not in this source,
// so each entry reads as "#" and its number.
namespace ResourceTable
{
    public static class StringTable
    {
        public static string Get(int id)
        {
            return "#" + id;
        }
    }
}
