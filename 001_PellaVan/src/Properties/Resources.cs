/*
 * Exposes bitmaps embedded in the assembly as static properties. The first read of ResourceManager
 * creates a manager for the base name "PellaVan.Properties.Resources" and caches it in
 * resourceMan. Each bitmap property then looks up its entry by name through that manager and casts
 * the result to Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace PellaVan.Properties
{
    /// <summary>
    /// The images of Resources.resx, embedded as PellaVan.Properties.Resources.resources.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Stays null until the first read of ResourceManager, and is then shared by every bitmap
        /// property.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Only the first call builds the manager; later calls return the cached instance.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("PellaVan.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap save_fine_page
        {
            // GetObject returns null when no entry has this name, and the cast passes that null
            // on. An entry of another type makes the cast throw InvalidCastException.
            get { return (Bitmap)ResourceManager.GetObject("save_fine_page"); }
        }

        internal static Bitmap Panel_Background
        {
            get { return (Bitmap)ResourceManager.GetObject("Panel_Background"); }
        }

        internal static Bitmap pictureBox_Step3_Image
        {
            get { return (Bitmap)ResourceManager.GetObject("pictureBox_Step3_Image"); }
        }

        internal static Bitmap FileToPartiton
        {
            get { return (Bitmap)ResourceManager.GetObject("FileToPartiton"); }
        }

        internal static Bitmap FileToDrive
        {
            get { return (Bitmap)ResourceManager.GetObject("FileToDrive"); }
        }

        internal static Bitmap button_Cancel_Image
        {
            get { return (Bitmap)ResourceManager.GetObject("button_Cancel_Image"); }
        }

        internal static Bitmap Task_Complete_Close
        {
            get { return (Bitmap)ResourceManager.GetObject("Task_Complete_Close"); }
        }

        internal static Bitmap button_Back_BackgroundImage
        {
            get { return (Bitmap)ResourceManager.GetObject("button_Back_BackgroundImage"); }
        }

        internal static Bitmap button_Next_Image
        {
            get { return (Bitmap)ResourceManager.GetObject("button_Next_Image"); }
        }

        internal static Bitmap button_Back_Image
        {
            get { return (Bitmap)ResourceManager.GetObject("button_Back_Image"); }
        }

        internal static Bitmap Help_Icon
        {
            get { return (Bitmap)ResourceManager.GetObject("Help_Icon"); }
        }
    }
}
