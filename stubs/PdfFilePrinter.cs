// Stand-in for PdfSharp.Pdf.Printing.PdfFilePrinter, which hands a PDF to Adobe Reader, a host program
// these machines lack (the PDFsharp package served here has no Printing namespace). It checks that the
// file and the reader path exist and says what it would print, and to which printer.
using System.IO;

namespace PdfSharp.Pdf.Printing
{
    public class PdfFilePrinter
    {
        public static string AdobeReaderPath;
        private readonly string pdfFileName, printerName;

        public PdfFilePrinter(string pdfFileName, string printerName)
        {
            this.pdfFileName = pdfFileName;
            this.printerName = printerName;
        }

        public void Print()
        {
            if (!File.Exists(pdfFileName)) throw new FileNotFoundException("PDF file not found.", pdfFileName);
            if (!File.Exists(AdobeReaderPath)) throw new FileNotFoundException("Adobe Reader not found.", AdobeReaderPath);
            System.Console.WriteLine("PdfFilePrinter stand-in: would print " + pdfFileName + " on " + printerName + " with " + AdobeReaderPath);
        }
    }
}
