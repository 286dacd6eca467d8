/*
 * Runs an AlarmControl hosted in a shown form through its states, finding its status label and
 * snooze button by child name and counting Alarm events. Each test gets a fresh form and control
 * from the constructor, and Dispose closes the form afterwards. The control's state changes only
 * as messages are pumped, so every check polls through Czekaj instead of asserting at once. Test
 * parallelization is turned off for the assembly, so only one test pumps messages at a time.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kontrolki
{
    public class AlarmControlTests : IDisposable
    {
        private Form forma = new Form();
        private AlarmControl alarm = new AlarmControl();
        private int alarmy;

        public AlarmControlTests()
        {
            alarm.Alarm += (s, e) => alarmy++;
            forma.Controls.Add(alarm);
            // The form is shown so the hosted control is created and its messages can be handled
            // while Czekaj pumps.
            forma.Show();
        }

        public void Dispose()
        {
            forma.Dispose();
        }

        /// <summary>
        /// These lookups go by the child names inside the control; if a name changes, the indexer
        /// returns null and the tests fail on it.
        /// </summary>
        private Control Status { get { return alarm.Controls["label1"]; } }

        private Control Drzemka { get { return alarm.Controls["button1"]; } }

        // Pumps messages, so the one-second timer ticks, until the condition holds or 5 s pass.
        private static bool Czekaj(Func<bool> warunek)
        {
            DateTime koniec = DateTime.Now.AddSeconds(5);
            while (!warunek() && DateTime.Now < koniec)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // The condition is checked once more after the loop, so a state reached on the last
            // pass still counts and a 5 s timeout returns false.
            return warunek();
        }

        [Fact]
        public void WyłączonyICzuwanie()
        {
            Assert.True(Czekaj(() => Status.Text == "Wyłączony"));
            Assert.False(Drzemka.Enabled);

            // Two minutes ahead is far enough to stay armed without ringing during the test.
            alarm.CzasAlarmu = DateTime.Now.AddMinutes(2);
            alarm.AlarmWłączony = true;
            Assert.True(Czekaj(() => Status.Text == "Czuwanie"));
            Assert.Equal(0, alarmy);
            Assert.False(Drzemka.Enabled);

            // Off, set on the up-downs to an hour ago and armed: that time comes tomorrow.
            alarm.AlarmWłączony = false;
            Assert.True(Czekaj(() => Status.Text == "Wyłączony"));
            DateTime godzinęTemu = DateTime.Now.AddHours(-1);
            ((NumericUpDown)alarm.Controls["nudGodziny"]).Value = godzinęTemu.Hour;
            ((NumericUpDown)alarm.Controls["nudMinuty"]).Value = godzinęTemu.Minute;
            alarm.AlarmWłączony = true;
            Assert.True(Czekaj(() => Status.Text == "Czuwanie"));
            Assert.Equal(0, alarmy);
        }

        [Fact]
        public void AlarmDzwoniIWyłączenieGoCisza()
        {
            // An alarm time of now is already due, so the control should ring on its next tick.
            alarm.CzasAlarmu = DateTime.Now;
            alarm.AlarmWłączony = true;
            Assert.True(Czekaj(() => Status.Text == "Alarm!"));
            // Only at least one event is required, not an exact count.
            Assert.True(alarmy > 0);
            Assert.True(Drzemka.Enabled);

            alarm.AlarmWłączony = false;
            Assert.True(Czekaj(() => Status.Text == "Wyłączony"));
            Assert.False(Drzemka.Enabled);
        }

        [Fact]
        public void DrzemkaDziewięćMinutDalej()
        {
            alarm.CzasAlarmu = DateTime.Now;
            alarm.AlarmWłączony = true;
            Assert.True(Czekaj(() => Drzemka.Enabled));

            // Reading the expected time before and after the click covers a minute boundary
            // passing mid-click, since snooze is compared only to the minute.
            string przed = DateTime.Now.AddMinutes(9).ToString("HH:mm");
            ((Button)Drzemka).PerformClick();
            string po = DateTime.Now.AddMinutes(9).ToString("HH:mm");

            Assert.Contains(alarm.CzasAlarmu.ToString("HH:mm"), new[] { przed, po });
            Assert.False(Drzemka.Enabled);
            Assert.True(Czekaj(() => Status.Text == "Czuwanie"));
        }
    }
}
