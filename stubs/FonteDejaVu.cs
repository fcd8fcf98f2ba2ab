// Font resolver for PDFsharp under Mono, whose default font lookup calls Windows GDI (GetDC), which Mono
// lacks. It serves DejaVu Sans, from Debian's fonts-dejavu-core, for every family the code names.
using System.IO;
using PdfSharp.Fonts;

namespace QualaLor
{
    class FonteDejaVu : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans");
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/" + faceName + ".ttf");
        }
    }
}
