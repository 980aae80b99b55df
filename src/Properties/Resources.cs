using System.Drawing;
using System.IO;

namespace selveLin.Properties
{
    /// <summary>
    /// The images the forms use. They are blank placeholders of the usual size, drawn in code: a
    /// plain square in a colour of its own, so the buttons and cells still show where they are.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Add { get { return Bos(16, Color.SeaGreen); } }

        internal static Bitmap Delete { get { return Bos(16, Color.Firebrick); } }

        internal static Bitmap Edit { get { return Bos(16, Color.SteelBlue); } }

        internal static Bitmap Hhtml { get { return Bos(32, Color.DarkOrange); } }

        internal static Bitmap Pdf { get { return Bos(32, Color.Crimson); } }

        internal static Bitmap Xml { get { return Bos(32, Color.DarkCyan); } }

        internal static Bitmap Printer { get { return Bos(32, Color.DimGray); } }

        internal static Bitmap NewMail { get { return Bos(16, Color.Goldenrod); } }

        internal static Bitmap ReadMail { get { return Bos(16, Color.LightGray); } }

        internal static Bitmap LoadEffeck { get { return Bos(64, Color.FromArgb(136, 23, 96)); } }

        internal static Icon eDefter { get { return new Icon(new MemoryStream(IkonBaytlari(32, Color.FromArgb(0, 27, 88)))); } }

        private static Bitmap Bos(int boyut, Color renk)
        {
            Bitmap bmp = new Bitmap(boyut, boyut);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                using (SolidBrush b = new SolidBrush(renk))
                    g.FillRectangle(b, 2, 2, boyut - 4, boyut - 4);
            }
            return bmp;
        }

        /// <summary>
        /// A one-image .ico file (32 bit colour, with its AND mask) filled with one colour.
        /// </summary>
        private static byte[] IkonBaytlari(int boyut, Color renk)
        {
            int maskeSatiri = ((boyut + 31) / 32) * 4;
            int veriBoyu = 40 + boyut * boyut * 4 + maskeSatiri * boyut;
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                // ICONDIR
                w.Write((short)0); w.Write((short)1); w.Write((short)1);
                // ICONDIRENTRY
                w.Write((byte)boyut); w.Write((byte)boyut); w.Write((byte)0); w.Write((byte)0);
                w.Write((short)1); w.Write((short)32); w.Write(veriBoyu); w.Write(22);
                // BITMAPINFOHEADER (height counts image and mask)
                w.Write(40); w.Write(boyut); w.Write(boyut * 2); w.Write((short)1); w.Write((short)32);
                w.Write(0); w.Write(boyut * boyut * 4 + maskeSatiri * boyut); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                for (int i = 0; i < boyut * boyut; i++)
                {
                    w.Write(renk.B); w.Write(renk.G); w.Write(renk.R); w.Write((byte)255);
                }
                w.Write(new byte[maskeSatiri * boyut]);
                w.Flush();
                return ms.ToArray();
            }
        }
    }
}
