/*
 * Turns text into a QR code picture of a chosen pixel size, returned as BMP file bytes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using QRCoder;

namespace NYAppCommon.Utils
{
    public static class QrCodeUtils
    {
        /// <summary>A QR code of the content as a BMP picture of width x height pixels.</summary>
        public static byte[] GenerateQrCode(string content, int width, int height)
        {
            // QRCoder draws the code with Q-level error correction at 4 pixels a module. That
            // bitmap is then scaled onto width x height with nearest-neighbour sampling and
            // half-pixel offset, so modules stay hard-edged and the outer row is not cut by half a
            // pixel. Unequal width and height stretch the code.
            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(content, QRCodeGenerator.ECCLevel.Q))
            using (var code = new Bitmap(new MemoryStream(new BitmapByteQRCode(data).GetGraphic(4))))
            using (var picture = new Bitmap(width, height))
            using (var output = new MemoryStream())
            {
                using (var g = Graphics.FromImage(picture))
                {
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.PixelOffsetMode = PixelOffsetMode.Half;
                    g.DrawImage(code, 0, 0, width, height);
                }
                picture.Save(output, ImageFormat.Bmp);
                return output.ToArray();
            }
        }
    }
}
