/*
 * Checks a 14-day trial kept under a registry key made for each run. A new trial is valid and
 * unused, and EnableDemoVersion starts it only once. A stored start that lies too far back, or in
 * the future, ends it.
 */
using System;
using System.Globalization;
using Advantech.WinCtlLib;
using Microsoft.Win32;
using Xunit;

namespace AdamOPC.Tests
{
    public class TrialTests
    {
        [Fact]
        public void TrialStartsOnRequestAndEndsAfterItsDays()
        {
            // A random subkey under HKCU is used for each run, and the finally block deletes it
            // whether or not an assert fails.
            string strKey = @"Software\AdamOPC.Tests." + Guid.NewGuid().ToString("N");
            try
            {
                AdvantechDemoExperienceControl trial = new AdvantechDemoExperienceControl(14, strKey, UtInfo.rk_DemoLicense);
                Assert.True(trial.IsValidDemoTravel);
                Assert.True(trial.IsFirstTimeTravel);

                Assert.True(trial.EnableDemoVersion());
                // A new instance reads back the start that EnableDemoVersion wrote.
                trial = new AdvantechDemoExperienceControl(14, strKey, UtInfo.rk_DemoLicense);
                Assert.True(trial.IsValidDemoTravel);
                Assert.False(trial.IsFirstTimeTravel);
                // Asking again does not start it anew.
                Assert.False(trial.EnableDemoVersion());

                foreach (int iDaysAgo in new int[] { 15, -1 })
                {
                    // An offset of 15 days ago is past the 14-day length, and -1 gives tomorrow.
                    // The asserts use the same instance, so it must read the stored value on each
                    // check.
                    Crypto.SetRegistryKey(strKey, UtInfo.rk_DemoLicense, DateTime.Now.AddDays(-iDaysAgo).ToString("o", CultureInfo.InvariantCulture));
                    Assert.False(trial.IsValidDemoTravel);
                    Assert.False(trial.IsFirstTimeTravel);
                    Assert.False(trial.EnableDemoVersion());
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(strKey);
            }
        }
    }
}
