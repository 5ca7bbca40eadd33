// Stand-in for the control library's trial control: a trial of a given number of days that
// starts only when the user asks for it, with its start time recorded in the registry under
// HKEY_CURRENT_USER\keyPath, value valueName. Not started: valid, first time. Started: valid for
// the given days. A start in the future (a clock set back) or a record that is no time counts as
// ended.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Advantech.WinCtlLib
{
    public class AdvantechDemoExperienceControl
    {
        private int m_iDays;
        private string m_strKeyPath;
        private string m_strValueName;

        public AdvantechDemoExperienceControl(int i_iDays, string i_strKeyPath, string i_strValueName)
        {
            m_iDays = i_iDays;
            m_strKeyPath = i_strKeyPath;
            m_strValueName = i_strValueName;
        }

        /// <summary>
        /// The recorded start, as written by EnableDemoVersion ("" when the trial has not started).
        /// </summary>
        private string StartRecord
        {
            get
            {
                string strValue;
                Crypto.GetRegistryKey(m_strKeyPath, m_strValueName, out strValue);
                return strValue;
            }
        }

        /// <summary>
        /// Whole days left of the trial; 0 or less once it has ended.
        /// </summary>
        private int DaysLeft
        {
            get
            {
                DateTime start;
                if (!DateTime.TryParse(StartRecord, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out start) || start > DateTime.Now)
                    return 0;
                return m_iDays - (int)(DateTime.Now - start).TotalDays;
            }
        }

        public bool IsFirstTimeTravel
        {
            get { return StartRecord == ""; }
        }

        public bool IsValidDemoTravel
        {
            get { return IsFirstTimeTravel || DaysLeft > 0; }
        }

        /// <summary>
        /// Starts the trial now. Returns false when it has already started or cannot be recorded.
        /// </summary>
        public bool EnableDemoVersion()
        {
            if (!IsFirstTimeTravel)
                return false;
            return Crypto.SetRegistryKey(m_strKeyPath, m_strValueName, DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
        }

        public void ShowDemoInformation()
        {
            string message;
            if (IsFirstTimeTravel)
                message = "The " + m_iDays + "-day demo version has not been started.";
            else if (IsValidDemoTravel)
                message = "The demo version will expire in " + DaysLeft + " day(s).";
            else
                message = "The demo version has expired.";
            MessageBox.Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
