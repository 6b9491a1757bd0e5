/*
 * Checks DmtxLib.Read against 200-pixel images made with ZXing's BarcodeWriter: a QR code and a
 * Data Matrix must read back their text, and an all-white frame must give an empty string.
 */
using System.Drawing;
using DmtxReaderLib;
using Xunit;
using ZXing;
using ZXing.Common;

namespace Tests
{
    public class DmtxLibTests
    {
        [Fact]
        public void ReadReturnsTheQrOrDataMatrixTextAndEmptyForABlankFrame()
        {
            var writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = new EncodingOptions { Width = 200, Height = 200, Margin = 4 } };
            using (Bitmap qr = writer.Write("JOB-0042"))
                Assert.Equal("JOB-0042", DmtxLib.Read(qr));
            var dmtxWriter = new BarcodeWriter { Format = BarcodeFormat.DATA_MATRIX, Options = new EncodingOptions { Width = 200, Height = 200, Margin = 4 } };
            using (Bitmap dmtx = dmtxWriter.Write("JOB-0043"))
                Assert.Equal("JOB-0043", DmtxLib.Read(dmtx));
            using (var blank = new Bitmap(200, 200))
            {
                // The frame is cleared to white, so Read gets an evenly blank image with no code
                // to find.
                using (var g = Graphics.FromImage(blank)) g.Clear(Color.White);
                Assert.Equal("", DmtxLib.Read(blank));
            }
        }
    }
}
