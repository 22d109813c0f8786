/*
 * Renders a text string as a 500×500 pixel QR code bitmap with the ZXing library. It uses UTF-8
 * encoding, ECI disabled and a one-module margin.
 */
using log4net;
using System;
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    internal static class QRCodeHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(QRCodeHelper));

        /// <summary>
        /// 默认大小为500x500像素
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Bitmap GenerateQRCodeImage(string str)
        {
            // Null or empty input returns null, as does any encoding error below, so callers must
            // check for null.
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            try
            {
                //创建编码
                var encoder = new ZXing.QrCode.QrCodeEncodingOptions
                {
                    Width = 500,
                    Height = 500,
                    Margin = 1,
                    DisableECI = true,
                    //支持中文
                    CharacterSet = "UTF-8"
                };
                var writer = new ZXing.BarcodeWriter
                {
                    Format = ZXing.BarcodeFormat.QR_CODE,
                    Options = encoder
                };

                return writer.Write(str);
            }
            catch(Exception ex)
            {
                // Encoding errors are logged rather than rethrown.
                log.ErrorFormat("Error while generate qrcode, {0}.", ex.Message);
            }

            return null;
        }
    }
}
