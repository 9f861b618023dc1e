/*
 * A small loading window that starts a 50 ms timer as soon as it is built and is taken down
 * through End, which marks it finished, disposes the timer and closes the form.
 */
using System;
using System.Windows.Forms;

namespace FPSLogViewer
{
    public partial class FormLoading : Form
    {
        private System.Windows.Forms.Timer m_OnScheduleTimer = new System.Windows.Forms.Timer();
        private bool m_bEnd;

        public FormLoading()
        {
            InitializeComponent();
            m_OnScheduleTimer.Interval = 50;
            m_OnScheduleTimer.Tick += new EventHandler(ScheduleTimer_Tick);
            m_OnScheduleTimer.Start();
            m_bEnd = false;
        }

        private void ScheduleTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer t = sender as System.Windows.Forms.Timer;

            if (Object.ReferenceEquals(t, m_OnScheduleTimer))
            {
            }
        }

        /// <summary>
        /// End calls Close directly, without Invoke, so it has to run on the thread that created
        /// the form.
        /// </summary>
        public void End()
        {
            m_bEnd = true;
            // The timer is released with the window, so it stops ticking once the form is closed.
            m_OnScheduleTimer.Dispose();
            this.Close();
        }

    }
}
