/*
 * A clock alarm control that stores only an hour and minute, in two up-down boxes, and resolves
 * them to a full date and time through odCzasu. A one-second timer checks the check box on every
 * tick. When it is cleared, the tick shows the off state and moves odCzasu to now. When it is set,
 * the tick compares now with CzasAlarmu and shows either the waiting state or the alarm state. In
 * the alarm state the Alarm event is raised on every tick until the alarm is snoozed or switched
 * off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    public class AlarmControl : UserControl
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown nudMinuty;
        private NumericUpDown nudGodziny;
        private CheckBox checkBox1;
        private Button button1;
        private Timer timer1;
        private System.ComponentModel.IContainer components = null;
        // When the alarm was last off or its time set: the alarm time is counted from here.
        private DateTime odCzasu;

        public AlarmControl()
        {
            InitializeComponent();
            DateTime now = DateTime.Now;
            odCzasu = now;
            // The defaults are one minute ahead so the new alarm is not due at once. At 23:59:30
            // this gives 00:00, which CzasAlarmu resolves to the next day.
            DateTime zaMinute = now.AddMinutes(1);

            nudGodziny.Value = zaMinute.Hour;
            nudMinuty.Value = zaMinute.Minute;
        }

        public DateTime CzasAlarmu
        {
            get
            {
                // Seconds zeroed; only hour and minute are stored, in the two up-down controls. A
                // minute already over when the alarm was last off or set means the next day.
                DateTime d = odCzasu.Date;
                DateTime czas = new DateTime(d.Year, d.Month, d.Day, (int)nudGodziny.Value, (int)nudMinuty.Value, 0);
                // The minute of odCzasu itself still counts as today. With odCzasu at 10:31:00 and
                // 10:30 set, 10:31 <= 10:31 holds, so the alarm is tomorrow at 10:30. With odCzasu
                // at 10:30:20, it is today at 10:30 and already due.
                return czas.AddMinutes(1) <= odCzasu ? czas.AddDays(1) : czas;
            }
            set
            {
                // The date of value is dropped and only its hour and minute are kept; the day
                // comes from resetting odCzasu to now.
                odCzasu = DateTime.Now;
                nudGodziny.Value = value.Hour;
                nudMinuty.Value = value.Minute;
            }
        }

        public bool AlarmWłączony
        {
            get
            {
                return checkBox1.Checked;
            }
            set
            {
                checkBox1.Checked = value;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!checkBox1.Checked)
            {
                label1.Text = "Wyłączony";
                label1.ForeColor = Color.Navy;
                button1.Enabled = false;
                odCzasu = DateTime.Now;
            }
            else
            {
                // Seconds are zero in CzasAlarmu, so with a one-second tick the alarm starts
                // within about a second of the minute's start.
                if (DateTime.Now >= CzasAlarmu)
                {
                    label1.Text = "Alarm!";
                    label1.ForeColor = Color.Red;
                    button1.Enabled = true;
                    OnAlarm(this, new EventArgs());
                }
                else
                {
                    label1.Text = "Czuwanie";
                    label1.ForeColor = Color.Green;
                    button1.Enabled = false;
                }
            }
        }

        public void Drzemka()
        {
            // Seconds are lost in the setter, so at 10:00:40 the alarm goes to 10:09:00, about 8
            // minutes 20 seconds later.
            CzasAlarmu = DateTime.Now.AddMinutes(9);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            button1.Enabled = false;
            Drzemka();
        }

        public delegate void AlarmEventHandler(object sender, EventArgs e);

        public event AlarmEventHandler Alarm;

        private void OnAlarm(object sender, EventArgs e)
        {
            if (Alarm != null)
                Alarm(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.nudMinuty = new NumericUpDown();
            this.nudGodziny = new NumericUpDown();
            this.checkBox1 = new CheckBox();
            this.button1 = new Button();
            this.timer1 = new Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudMinuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGodziny)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(84, 37);
            this.label2.Name = "label2";
            this.label2.Size = new Size(38, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Minuty";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(4, 34);
            this.label3.Name = "label3";
            this.label3.Size = new Size(46, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Godzina";
            // 
            // nudMinuty
            // 
            this.nudMinuty.Location = new Point(84, 53);
            this.nudMinuty.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.nudMinuty.Name = "nudMinuty";
            this.nudMinuty.Size = new Size(74, 20);
            this.nudMinuty.TabIndex = 9;
            // 
            // nudGodziny
            // 
            this.nudGodziny.Location = new Point(4, 53);
            this.nudGodziny.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.nudGodziny.Name = "nudGodziny";
            this.nudGodziny.Size = new Size(74, 20);
            this.nudGodziny.TabIndex = 8;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(4, 92);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(101, 17);
            this.checkBox1.TabIndex = 12;
            this.checkBox1.Text = "Alarm włączony";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new Point(4, 126);
            this.button1.Name = "button1";
            this.button1.Size = new Size(154, 23);
            this.button1.TabIndex = 13;
            this.button1.Text = "Drzemka";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // AlarmControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudMinuty);
            this.Controls.Add(this.nudGodziny);
            this.Controls.Add(this.label1);
            this.Name = "Alarm";
            this.Size = new Size(165, 160);
            ((System.ComponentModel.ISupportInitialize)(this.nudMinuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGodziny)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
