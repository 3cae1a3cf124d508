/*
 * Shows one image, or NoPreview art when none is given, in a black window owned by the browser; on
 * load and on every resize ImageResizer.FitToPictureBox makes a version fitted to the picture box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Imaging;
using App.Imaging2;

namespace Scanning
{
    /// <summary>
    /// Shows one found image at full size, fitted to the window; "no preview" art when it could not
    /// be decoded.
    /// </summary>
    internal class ImagePreviewer : Form
    {
        private PictureBox pictureBox;
        private Image image;
        private string extension;

        public ImagePreviewer(string extension, Image image, frmBrowser browser)
        {
            this.extension = extension;
            this.image = image ?? ImageResources.NoPreview();
            this.pictureBox = new PictureBox();
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox.BackColor = Color.Black;
            this.Controls.Add(this.pictureBox);
            this.ClientSize = new Size(640, 480);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Owner = browser;
            this.Resize += this.ImagePreviewer_Resize;
            // Load runs the same handler, so the first fit uses the box's docked size before any
            // resize happens.
            this.Load += this.ImagePreviewer_Resize;
        }

        private void ImagePreviewer_Resize(object sender, EventArgs e)
        {
            // A box of zero width or height, as in a minimised window, is skipped.
            if (this.pictureBox.Width > 0 && this.pictureBox.Height > 0)
            {
                // Each fit starts from the stored image, never from the last fitted one.
                this.pictureBox.Image = ImageResizer.FitToPictureBox(this.pictureBox, this.image);
            }
        }
    }
}
