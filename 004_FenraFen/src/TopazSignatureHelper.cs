// Stand-in for the Topaz signature pad SDK (a device library): signatures from Topaz pads are
// kept as the pad's own signature text, which only the maker's SDK draws. Without it the text is
// read back as it was stored, and the picture is a blank signature box.
using System.Drawing;
using System.Text;

namespace FenraFen
{
    public static class TopazSignatureHelper
    {
        public static string GetSignatureStringFromSignatureData(byte[] SignatureData)
        {
            return SignatureData == null ? string.Empty : Encoding.ASCII.GetString(SignatureData);
        }

        public static Bitmap GetBitmapFromSignatureData(string SignatureString, bool ValidationOverlay)
        {
            Bitmap bitmap = new Bitmap(500, 100);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.White);
            return bitmap;
        }
    }
}
