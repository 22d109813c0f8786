/*
 * Draws a skinned frame by cutting a bitmap into margin slices and stretching them onto a target
 * rectangle, as in nine-slice scaling. lr holds margin sizes, not a position: Left is the left
 * margin width, Top the top margin height, Width the right margin width and Height the bottom
 * margin height. Corners are copied at a fixed size, edge strips are stretched along their length,
 * and neither method draws the centre slice. DrawRect2 enlarges the corners by a radius and
 * shortens the edges to match. The ContentAlignment masks group alignments by row or column.
 */
namespace Zenvitor.ZenbeVex.BaseForms
{
    using System.Drawing;

    internal static class ImageRectHelper
    {
        /// <summary>
        /// Draws eight slices in this order: top-left, bottom-left, left edge, top edge, top-right,
        /// right edge, bottom-right, bottom edge. Example: with a 30x30 img, lr (5,5,5,5) and r
        /// (100,100,200,80), source (0,0,5,5) is copied to (100,100,5,5). The left edge source
        /// (0,5,5,20) is stretched to (100,105,5,70), since 80 - 5 - 5 = 70.
        /// </summary>
        public static void DrawRect(Graphics g, Bitmap img, Rectangle r, Rectangle lr)
        {
            // With a null bitmap the method returns without drawing anything.
            if (img != null)
            {
                Rectangle srcRect = new Rectangle();
                Rectangle destRect = new Rectangle();
                // The source origin is fixed at 0,0, so slices are always cut from the whole
                // bitmap.
                int srcX = 0;
                int srcY = 0;
                int destX = r.Left;
                int destY = r.Top;
                srcRect = new Rectangle(srcX, srcY, lr.Left, lr.Top);
                destRect = new Rectangle(destX, destY, lr.Left, lr.Top);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle(srcX, srcY + img.Height - lr.Height, lr.Left, lr.Height);
                destRect = new Rectangle(destX, (destY + r.Height) - lr.Height, lr.Left, lr.Height);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle(srcX, srcY + lr.Top, lr.Left, (img.Height - lr.Top) - lr.Height);
                destRect = new Rectangle(destX, destY + lr.Top, lr.Left, (r.Height - lr.Top) - lr.Height);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle(srcX + lr.Left, srcY, (img.Width - lr.Left) - lr.Width, lr.Top);
                destRect = new Rectangle(destX + lr.Left, destY, (r.Width - lr.Left) - lr.Width, lr.Top);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle((srcX + img.Width) - lr.Width, srcY, lr.Width, lr.Top);
                destRect = new Rectangle((destX + r.Width) - lr.Width, destY, lr.Width, lr.Top);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle((srcX + img.Width) - lr.Width, srcY + lr.Top, lr.Width, (img.Height - lr.Top) - lr.Height);
                destRect = new Rectangle((destX + r.Width) - lr.Width, destY + lr.Top, lr.Width, (r.Height - lr.Top) - lr.Height);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle((srcX + img.Width) - lr.Width, (srcY + img.Height) - lr.Height, lr.Width, lr.Height);
                destRect = new Rectangle((destX + r.Width) - lr.Width, (destY + r.Height) - lr.Height, lr.Width, lr.Height);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle(srcX + lr.Left, (srcY + img.Height) - lr.Height, (img.Width - lr.Left) - lr.Width, lr.Height);
                destRect = new Rectangle(destX + lr.Left, (destY + r.Height) - lr.Height, (r.Width - lr.Left) - lr.Width, lr.Height);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Draws the same eight slices as DrawRect, but each corner grows by radius in both
        /// directions and each edge loses 2 * radius in length, so corner art larger than the
        /// margin is copied without stretching. With the example above and radius 3, the top-left
        /// corner is 8x8, and the left edge source (0,8,5,14) stretches to (100,108,5,64). Both img
        /// and r must be larger than the two margins plus 2 * radius in each direction, or the edge
        /// slices get zero or negative sizes.
        /// </summary>
        public static void DrawRect2(Graphics g, Bitmap img, Rectangle r, Rectangle lr, int radius)
        {
            if (img != null)
            {
                Rectangle srcRect = new Rectangle();
                Rectangle destRect = new Rectangle();
                int srcX = 0;
                int srcY = 0;
                int destX = r.Left;
                int destY = r.Top;
                srcRect = new Rectangle(srcX, srcY, lr.Left + radius, lr.Top + radius);
                destRect = new Rectangle(destX, destY, lr.Left + radius, lr.Top + radius);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle(srcX, (srcY + img.Height) - lr.Height - radius, lr.Left + radius, lr.Height + radius);
                destRect = new Rectangle(destX, (destY + r.Height) - lr.Height - radius, lr.Left + radius, lr.Height + radius);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle(srcX, (srcY + lr.Top) + radius, lr.Left, (img.Height - lr.Top) - lr.Height - (radius * 2));
                destRect = new Rectangle(destX, (destY + lr.Top) + radius, lr.Left, (r.Height - lr.Top) - lr.Height - (radius * 2));
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle(srcX + lr.Left + radius, srcY, (img.Width - lr.Left) - lr.Width - (radius * 2), lr.Top);
                destRect = new Rectangle((destX + lr.Left) + radius, destY, (r.Width - lr.Left) - lr.Width - (radius * 2), lr.Top);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle((srcX + img.Width) - lr.Width - radius, srcY, lr.Width + radius, lr.Top + radius);
                destRect = new Rectangle((destX + r.Width) - lr.Width - radius, destY, lr.Width + radius, lr.Top + radius);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle((srcX + img.Width) - lr.Width, (srcY + lr.Top) + radius, lr.Width, (img.Height - lr.Top) - lr.Height - (radius * 2));
                destRect = new Rectangle((destX + r.Width) - lr.Width, (destY + lr.Top) + radius, lr.Width, (r.Height - lr.Top) - lr.Height - (radius * 2));
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle((srcX + img.Width) - lr.Width - radius, (srcY + img.Height) - lr.Height - radius, lr.Width + radius, lr.Height + radius);
                destRect = new Rectangle((destX + r.Width) - lr.Width - radius, (destY + r.Height) - lr.Height - radius, lr.Width + radius, lr.Height + radius);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                srcRect = new Rectangle((srcX + lr.Left) + radius, (srcY + img.Height) - lr.Height, (img.Width - lr.Left) - lr.Width - (radius * 2), lr.Height);
                destRect = new Rectangle((destX + lr.Left) + radius, (destY + r.Height) - lr.Height, (r.Width - lr.Left) - lr.Width - (radius * 2), lr.Height);
                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Each ContentAlignment value is a single distinct bit, so each mask ORs together the
        /// three alignments of one row or column. A value can then be tested with a bitwise AND;
        /// for example, BottomCenter &amp; anyBottom is non-zero.
        /// </summary>
        public static ContentAlignment anyBottom = ((ContentAlignment.BottomRight | ContentAlignment.BottomCenter) | ContentAlignment.BottomLeft);
        public static ContentAlignment anyCenter = ((ContentAlignment.BottomCenter | ContentAlignment.MiddleCenter) | ContentAlignment.TopCenter);
        public static ContentAlignment anyMiddle = ((ContentAlignment.MiddleRight | ContentAlignment.MiddleCenter) | ContentAlignment.MiddleLeft);
        public static ContentAlignment anyRight = ((ContentAlignment.BottomRight | ContentAlignment.MiddleRight) | ContentAlignment.TopRight);
        public static ContentAlignment anyTop = ((ContentAlignment.TopRight | ContentAlignment.TopCenter) | ContentAlignment.TopLeft);
    }
}
