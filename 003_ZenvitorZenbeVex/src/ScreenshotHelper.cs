using Zenvitor.WinAPI;
using log4net;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// 存截图的工具类
    /// </summary>
    public static class ScreenshotHelper
    {
        static ILog log = LogManager.GetLogger(typeof(ScreenshotHelper));

        /// <summary>
        /// 截图文件格式
        /// </summary>
        public static readonly string[] FileFormats = new string[] { "PNG", "JPG" };

        /// <summary>
        /// 保存位置
        /// </summary>
        public static readonly string[] SaveTo = new string[] { "Clipboard", "Computer" };

        /// <summary>
        /// 获取窗口内容，暂时只捕获当前屏幕上的窗口图像
        /// </summary>
        public static Bitmap GetWindowImage(IntPtr handle, bool cutFromScreen = false)
        {
            // Returns null for a zero handle, a zero-size window or an invalid handle; a later
            // failure in FromHbitmap only gets logged.
            if (handle == IntPtr.Zero)
                return null;

            RECT window_rect = new RECT();
            // Window rectangle in screen coordinates; its X and Y are the source offset when
            // copying from the desktop.
            User32.GetWindowRect(handle, ref window_rect);

            System.Drawing.Size size = window_rect.Size;
            if (size.Width == 0 || size.Height == 0)
            {
                log.ErrorFormat("Can not get window size, {0}.", (int)handle);
                return null;
            }

            Bitmap bitmap_result = new Bitmap(size.Width, size.Height);
            // cutFromScreen copies the visible screen pixels under the window, so covering windows
            // show too; otherwise the window's own DC is read from (0,0).
            using (var windowDCHandle = cutFromScreen ? SafeWindowDCHandle.FromDesktop() : SafeWindowDCHandle.FromWindow(handle))
            {
                if (windowDCHandle.IsInvalid)
                {
                    log.Error("Pic view DCHandle not valid");
                    bitmap_result.Dispose();
                    return null;
                }

                using (var compatibleDCHandle = GDI32.CreateCompatibleDC(windowDCHandle))
                {
                    if (compatibleDCHandle.IsInvalid)
                    {
                        log.Error("CompatibleDCHandle not valid");
                        bitmap_result.Dispose();
                        return null;
                    }

                    // Set up a BITMAPINFOHEADER to accept pixel data
                    BitmapInfoHeader bitmapInfoHeader = new BitmapInfoHeader(size.Width, size.Height);

                    // Use CreateDIBSection to create a bitmap into which the screen image will be pasted
                    // for the specified length, Since an offset is not specified nothing will be pasted
                    IntPtr selection;
                    using (var bitmapSection = GDI32.CreateDIBSection(windowDCHandle, ref bitmapInfoHeader, 0, out selection, IntPtr.Zero, 0))
                    {
                        if (bitmapSection.IsInvalid)
                        {
                            log.Error("DibSectionHandle not valid");
                            bitmap_result.Dispose();
                            return null;
                        }

                        // Select the reassembled bitmap into the compatible device context
                        // SelectObject判断前一对象是否已经和DeviceContect释放关联，只有释放，才能复用DeviceContext，否则有可能失败
                        using (compatibleDCHandle.SelectObject(bitmapSection))
                        {
                            // Bit block transfer our image from the source device context to the target
                            if (cutFromScreen)
                                GDI32.BitBlt(compatibleDCHandle, 0, 0, size.Width, size.Height, windowDCHandle, window_rect.X, window_rect.Y, System.Drawing.CopyPixelOperation.SourceCopy | System.Drawing.CopyPixelOperation.CaptureBlt);
                            else
                                GDI32.BitBlt(compatibleDCHandle, 0, 0, size.Width, size.Height, windowDCHandle, 0, 0, System.Drawing.CopyPixelOperation.SourceCopy | System.Drawing.CopyPixelOperation.CaptureBlt);
                        }

                        // Bitmap._image is marked as read-only, FromHbitmap使用的GDI+会保存句柄(有些资料误说明使用完需要释放，见https://msdn.microsoft.com/en-us/library/ya4wx975.aspx "The system also holds on to the hPalette even after the new is created.This is so that the hPalette can be used when the bitmap is selected into device contexts of different formats (hdc parameter in SetDIBits, GetDIBits, StretchDIBits).")
                        try
                        { 
                            using (System.Drawing.Image img = System.Drawing.Image.FromHbitmap(bitmapSection.DangerousGetHandle()))
                            {
                                // 复制位图成自定义的Bitmap
                                Bitmap copy = new Bitmap(img.Width, img.Height);
                                bitmap_result.Dispose();
                                bitmap_result = copy;
                                using (var gh = Graphics.FromImage(bitmap_result))
                                {
                                    gh.DrawImageUnscaled(img, 0, 0);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error("Failed in FromHbitmap, " + ex.Message);
                        }
                    }
                }
            }

            return bitmap_result;
        }

        /// <summary>
        /// 由当前时间生成保存的文件名
        /// </summary>
        public static string GetOutputFilePath()
        {
            // reset OutputDir
            if (!FileDirectoryHelper.DriveOfPathExist(AppSettings.OutputDir))
            {
                string defOutputDir = FileDirectoryHelper.DefaultOutputDirectory;
                log.WarnFormat("Output dir drive not exists, setting to default, {0}.", AppSettings.OutputDir);
                AppSettings.OutputDir = defOutputDir;
            }

            DateTime dt = DateTime.Now;
            // Second resolution: two shots in the same second get the same path. Example: 2:05:09
            // PM with "PNG" gives "yyyyMMdd_140509.png".
            string file_name = string.Format("{0:d4}{1:d2}{2:d2}_{3:d2}{4:d2}{5:d2}.{6}",
                dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, AppSettings.OutputImageFileFormat.ToLower());

            return System.IO.Path.Combine(AppSettings.OutputDir, file_name);
        }

        /// <summary>
        /// 获取临时bmp文件名
        /// </summary>
        public static string GetTempFilePath()
        {
            try
            {
                // A fixed name, so each call returns the same path and a new temp file overwrites
                // the last one.
                return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ios_recorder_shot_temp.bmp");
            }
            catch (Exception ex)
            {
                log.Error("Error in creating temp file path, " + ex.Message);
            }

            return "";
        }
    }
}
