/*
 * Checks that ColorProgressBar keeps Minimum, Maximum and Value consistent, and that its painting
 * shows a gradient on the filled part. The bar is rendered into a 200×20 bitmap whose pixels are
 * then sampled. xUnit builds a new test class, and so a new bar, for each test.
 */
using System.Drawing;
using Xunit;

namespace Kontrolki
{
    public class ColorProgressBarTests
    {
        private ColorProgressBar pasek = new ColorProgressBar { Size = new Size(200, 20) };

        private Bitmap Rysuj()
        {
            Bitmap bitmapa = new Bitmap(pasek.Width, pasek.Height);
            pasek.DrawToBitmap(bitmapa, new Rectangle(Point.Empty, pasek.Size));
            return bitmapa;
        }

        [Fact]
        public void ZakresTrzymaWartość()
        {
            pasek.Value = 150;
            Assert.Equal(100, pasek.Value);
            pasek.Value = -5;
            Assert.Equal(0, pasek.Value);

            // Narrowing the range moves Value into it, so painting stays within the colours.
            pasek.Value = 50;
            pasek.Maximum = 30;
            Assert.Equal(30, pasek.Value);
            // Rendering at the clamped value is expected to complete without error.
            Rysuj();
            pasek.Maximum = 100;
            pasek.Value = 20;
            pasek.Minimum = 40;
            Assert.Equal(40, pasek.Value);

            // A Minimum above the Maximum of 100 is lowered to 100; a Maximum below the Minimum of
            // 0 is raised to 0, and Value follows to 0.
            pasek.Minimum = 150;
            Assert.Equal(100, pasek.Minimum);
            pasek.Minimum = 0;
            pasek.Maximum = -10;
            Assert.Equal(0, pasek.Maximum);
            Assert.Equal(0, pasek.Value);
            Rysuj();
        }

        [Fact]
        public void GradientNaWypełnionejCzęści()
        {
            pasek.ColourBegin = Color.Blue;
            pasek.ColourEnd = Color.Lime;
            pasek.Value = 50;
            Bitmap bitmapa = Rysuj();

            // At 50 of 0–100 on a 200 px bar the fill covers x 0–99; row 10 is mid-height.
            Color początek = bitmapa.GetPixel(0, 10), środek = bitmapa.GetPixel(50, 10), koniec = bitmapa.GetPixel(99, 10);
            Assert.Equal(Color.Blue.ToArgb(), początek.ToArgb());
            // Going from Blue to Lime, green should rise and blue fall across the fill.
            Assert.True(początek.G < środek.G && środek.G < koniec.G);
            Assert.True(początek.B > środek.B && środek.B > koniec.B);
            // x 100 is the first unfilled column and is expected in BackColor.
            Assert.Equal(pasek.BackColor.ToArgb(), bitmapa.GetPixel(100, 10).ToArgb());
        }
    }
}
