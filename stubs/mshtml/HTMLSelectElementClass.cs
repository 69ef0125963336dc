// Stand-in for Windows' Microsoft.mshtml interop assembly, which no package registry serves
// here; a Windows build references that assembly instead. It holds only what GalneRix uses.
namespace mshtml
{
    public class HTMLSelectElementClass
    {
        public int selectedIndex { get; set; }
    }
}
