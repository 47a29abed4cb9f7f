// Stand-in for Module1.SERT, the routine that reveals the program's hidden strings.
// It decodes nothing: each text is returned unchanged.
namespace Obsalin
{
    public static class Module1
    {
        public static string SERT(string text, int key) => text;
    }
}
