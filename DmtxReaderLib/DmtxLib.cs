using System.Collections.Generic;
using System.Drawing;
using ZXing;

namespace DmtxReaderLib
{
    /// <summary>
    /// ZXingライブラリを介して処理するdmtxモジュールです。
    /// </summary>
    public static class DmtxLib
    {
        /// <summary>
        /// ビットマップイメージからdmtxコードの情報を読み込みます。
        /// </summary>
        /// <param name="f_bmp"></param>
        /// <returns></returns>
        public static string Read(Bitmap f_bmp)
        {
            // リーダーの初期化
            BarcodeReader reader = new BarcodeReader();
            // Replacing the format list restricts decoding to the formats added below, so only
            // QR_CODE and DATA_MATRIX symbols are tried.
            reader.Options.PossibleFormats = new List<BarcodeFormat>();
            reader.Options.PossibleFormats.Add(BarcodeFormat.QR_CODE);
            reader.Options.PossibleFormats.Add(BarcodeFormat.DATA_MATRIX);
            // Decodes the payload bytes as UTF-8 rather than guessing the encoding.
            reader.Options.CharacterSet = "UTF-8";

            // imageを渡し、コードを読み取る
            Result result = reader.Decode(f_bmp);
            // Decode returns null when no code is found; callers get an empty string instead,
            // never null.
            if (result != null)
            {
                return result.Text;
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
