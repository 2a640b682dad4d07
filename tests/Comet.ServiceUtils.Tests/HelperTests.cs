/*
 * Tests how ServiceHelper dispatches switches to delegates and installers, and how LocationHelper
 * decodes location data. RecordingInstaller sits in the test assembly, so pointing the install
 * helper at that assembly's path runs it. Its static Ran string collects installer calls and the
 * test's callbacks in the order they happen.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Globalization;
using Comet.ServiceUtils.Helpers;
using Xunit;

namespace Comet.ServiceUtils.Tests
{
    /// <summary>
    /// Without RunInstaller(true), InstallHelper skips the type even though it derives from
    /// Installer.
    /// </summary>
    [RunInstaller(true)]
    public class RecordingInstaller : Installer
    {
        /// <summary>
        /// Static, so the installer instances created by reflection and the test's callbacks write
        /// to one shared string.
        /// </summary>
        public static string Ran = "";
        public override void Install(IDictionary stateSaver) { base.Install(stateSaver); Ran += "install,"; }
        public override void Uninstall(IDictionary savedState) { base.Uninstall(savedState); Ran += "uninstall,"; }
    }

    public class HelperTests
    {
        /// <summary>
        /// Returns "create", "delete" or "" to show which delegate, if any, the switch triggered.
        /// </summary>
        static string EventLogSwitch(params string[] args)
        {
            string ran = "";
            ServiceHelper.CreateDeleteEventLog(args, () => ran += "create", () => ran += "delete");
            return ran;
        }

        [Fact]
        public void EventLogSwitchesCallTheirDelegate()
        {
            foreach (string arg in new[] { "--createEventLog", "-createEventLog", "-cel", "/cel" })
            {
                Assert.Equal("create", EventLogSwitch(arg));
            }
            foreach (string arg in new[] { "--deleteEventLog", "-deleteEventLog", "-del", "/del" })
            {
                Assert.Equal("delete", EventLogSwitch(arg));
            }
            // A switch followed by another argument is expected to trigger neither delegate.
            Assert.Equal("", EventLogSwitch("-cel", "x"));
            Assert.Equal("", EventLogSwitch("--install"));
        }

        [Fact]
        public void InstallSwitchesRunTheAssemblysInstallers()
        {
            string imagePath = typeof(RecordingInstaller).Assembly.Location;
            // "-u" uninstalls. "--createEventLog" is expected to run no installer and no callback,
            // so it adds nothing to Ran.
            foreach (string arg in new[] { "--install", "-u", "--createEventLog" })
            {
                ServiceHelper.InstallUninstallService(imagePath, new[] { arg },
                    () => RecordingInstaller.Ran += "afterInstall,", () => RecordingInstaller.Ran += "afterUninstall,");
            }
            // The order shows each installer method running before its matching callback.
            Assert.Equal("install,afterInstall,uninstall,afterUninstall,", RecordingInstaller.Ran);
        }

        [Fact]
        public void ULoggerDataIsReadWithAnInvariantNumberFormat()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Danish formatting uses a comma as the decimal separator, so this checks that "55.5"
            // is parsed culture-independently. The finally block restores the culture even if an
            // assertion fails.
            CultureInfo.CurrentCulture = new CultureInfo("da-DK");
            try
            {
                Assert.True(LocationHelper.TryDecodeULoggerLocationData("2,55.5,-12.25,9", out int status, out double lat, out double lng, out int radius));
                Assert.Equal(2, status);
                Assert.Equal(55.5, lat);
                Assert.Equal(-12.25, lng);
                Assert.Equal(1, radius);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            // Too few fields or a non-numeric field gives false, but null input throws instead.
            Assert.False(LocationHelper.TryDecodeULoggerLocationData("2,55.5", out _, out _, out _, out _));
            Assert.False(LocationHelper.TryDecodeULoggerLocationData("2,55.5,east", out _, out _, out _, out _));
            Assert.Throws<ArgumentNullException>(() => LocationHelper.TryDecodeULoggerLocationData(null, out _, out _, out _, out _));
        }

        [Fact]
        public void LoraDataGivesCoordinatesAndARadius()
        {
            // RSSI -100 at spreading factor 12 is expected to give a 16000 m radius.
            Assert.True(LocationHelper.TryDecodeLoraLocationData("55.5", "-12.25", -100, 12, out double lat, out double lng, out int radius));
            Assert.Equal(55.5, lat);
            Assert.Equal(-12.25, lng);
            Assert.Equal(16000, radius);

            // sf 7 and rssi -1 estimate -95 km, outside 2 to 17 km, so the default stays.
            Assert.True(LocationHelper.TryDecodeLoraLocationData("55.5", "-12.25", -1, 7, out _, out _, out radius));
            Assert.Equal(17000, radius);
            // A blank latitude fails, and a null RSSI is accepted as an argument.
            Assert.False(LocationHelper.TryDecodeLoraLocationData(" ", "-12.25", null, 12, out _, out _, out _));
            Assert.False(LocationHelper.TryDecodeLoraLocationData("55.5", "west", null, 12, out _, out _, out _));
        }
    }
}
