// Stand-in for MessagingToolkit.QRCode's QRCodeEncoder, which NuGet does not serve: the members
// the product calls, handing the encoding on to QRCoder.
using System.Drawing;
using QRCoder;

namespace MessagingToolkit.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }
        public enum ERROR_CORRECTION { L, M, Q, H }

        public int QRCodeScale { get; set; } = 4;
        /// <summary>0 picks the smallest version the text fits in.</summary>
        public int QRCodeVersion { get; set; } = 7;
        /// <summary>QRCoder picks the mode that fits the text; this is kept for the callers.</summary>
        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;
        public Color QRCodeForegroundColor { get; set; } = Color.Black;
        public Color QRCodeBackgroundColor { get; set; } = Color.White;

        /// <summary>
        /// Draws the code with no quiet zone, QRCodeScale pixels a module. Text too long for the
        /// version asked for takes the smallest version that holds it.
        /// </summary>
        public Bitmap Encode(string content)
        {
            QRCodeGenerator.ECCLevel level = (QRCodeGenerator.ECCLevel)(int)QRCodeErrorCorrect;
            using (QRCodeGenerator generator = new QRCodeGenerator())
            {
                QRCodeData data;
                try
                {
                    data = generator.CreateQrCode(content, level, false, false, QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1);
                }
                catch (QRCoder.Exceptions.DataTooLongException)
                {
                    data = generator.CreateQrCode(content, level);
                }
                using (data)
                using (QRCoder.QRCode code = new QRCoder.QRCode(data))
                {
                    return code.GetGraphic(QRCodeScale, QRCodeForegroundColor, QRCodeBackgroundColor, false);
                }
            }
        }
    }
}
