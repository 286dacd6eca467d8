/*
 * Builds one window holding an AlarmControl, a ColorProgressBar and a NumericUpDown, with the
 * up-down driving the bar's value and each Alarm event writing the current time into the window
 * title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    // Hosts both controls so each of their jobs can be tried by hand.
    public class Program : Form
    {
        private AlarmControl alarm = new AlarmControl();
        private ColorProgressBar pasek = new ColorProgressBar();
        private NumericUpDown nudWartość = new NumericUpDown();

        public Program()
        {
            Text = "Kontrolki";
            ClientSize = new Size(260, 230);
            alarm.Location = new Point(4, 4);
            pasek.Location = new Point(4, 170);
            nudWartość.Location = new Point(4, 200);
            nudWartość.Value = pasek.Value;
            // The up-down starts from the bar's value, so both agree at launch; every later change
            // is cast to int and pushed into the bar.
            nudWartość.ValueChanged += (s, e) => pasek.Value = (int)nudWartość.Value;
            alarm.Alarm += (s, e) => Text = "Alarm! " + DateTime.Now.ToLongTimeString();
            Controls.Add(alarm);
            Controls.Add(pasek);
            Controls.Add(nudWartość);
        }

        [STAThread]
        public static void Main()
        {
            Application.Run(new Program());
        }
    }
}
