/*
 * A progress bar that paints its filled part column by column, as a colour gradient from
 * ColourBegin to ColourEnd. Minimum, Maximum and Value clamp one another, and every setter
 * repaints at once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    public class ColorProgressBar : UserControl
    {
        private int minimum;
        private int maximum;
        private int value;
        private Color colourBegin, colourEnd;
        private System.ComponentModel.IContainer components = null;

        public ColorProgressBar()
        {
            // Colour setters store the value and repaint.
            ColourBegin = Color.Yellow;
            ColourEnd = Color.Red;
            // Minimum is set first while maximum is still 0. A positive Minimum set before Maximum
            // would be clamped down to 0.
            Minimum = 0;
            Maximum = 100;
            Value = 50;
            InitializeComponent();
        }

        public Color ColourBegin
        {
            get { return colourBegin; }
            set { colourBegin = value; this.Refresh(); }
        }

        public Color ColourEnd
        {
            get { return colourEnd; }
            set { colourEnd = value; this.Refresh(); }
        }

        public int Minimum
        {
            get { return minimum; }
            set
            {
                // Minimum and Maximum clamp against each other, then the stored Value is
                // re-clamped into the new range, which repaints.
                if (value > Maximum)
                    value = Maximum;
                minimum = value;
                Value = Value;
            }
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                if (value < Minimum)
                    value = Minimum;
                maximum = value;
                Value = Value;
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                if (value > Maximum)
                    value = Maximum;

                if (value < Minimum)
                    value = Minimum;

                this.value = value;
                this.Refresh();
            }
        }

        private void ColorProgressBar_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;

            // When Maximum equals Minimum this is a float 0/0, which gives NaN, so the loop below
            // draws no column.
            float fraction = (float)(Value - Minimum) / (Maximum - Minimum);

            // The colour scale uses the full width, not the filled length. With Width 200 and
            // Value 50 of 0..100, columns 0 to 99 are drawn. From yellow to red, column 100 would
            // have G = (int)(0.5*255) = 127.
            for (int i = 0; i < this.Width * fraction; i++)
            {
                float scale = (float)i / this.Width;
                int R = (int)((1.0f - scale) * ColourBegin.R + scale * ColourEnd.R);
                int G = (int)((1.0f - scale) * ColourBegin.G + scale * ColourEnd.G);
                int B = (int)((1.0f - scale) * ColourBegin.B + scale * ColourEnd.B);

                using (Pen pen = new Pen(Color.FromArgb(R, G, B)))
                    gr.DrawLine(pen, i, 0, i, this.Height - 1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Double buffering matters here because Refresh repaints on every property change.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColorProgressBar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.DoubleBuffered = true;
            this.Name = "ColorProgressBar";
            this.Size = new Size(241, 22);
            this.Paint += new PaintEventHandler(this.ColorProgressBar_Paint);
            this.ResumeLayout(false);
        }
    }
}
