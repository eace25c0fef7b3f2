using System;
using System.IO;
using System.Linq;
using Garvifen.BusinessObjects.Enums;
using Interfaces;
using SettingsConfig;
using Utilities;
using Xunit;

namespace Kiosk.Tests
{
    [Collection("Program")]
    public class StartTests
    {
        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            SettingsManager.SettingsPath = Path.Combine(NetworkTests.TempFolder(), SettingsManager.FileName);
            var manager = new SettingsManager();
            manager.Settings.DeviceSettings.AutoSettlementTime = TimeSpan.FromMinutes(90);
            manager.Save();

            var reloaded = new SettingsManager();

            Assert.Equal(TimeSpan.FromMinutes(90), reloaded.Settings.DeviceSettings.AutoSettlementTime);
        }

        [Fact]
        public void StartInitializesTheFoundPartsInPriorityOrderAndStopReversesIt()
        {
            var started = Program.Start();

            Assert.Contains(started, m => m is LateModule);
            Assert.Contains(started, m => m is EarlyModule);
            Assert.Equal(started.OrderBy(m => m.InitPriority).ToList(), started);
            Assert.Same(DependencyManager.Resolve<LateModule>(), started.OfType<LateModule>().Single());
            Assert.True(started.All(m => m.IsInitialized));

            Program.Stop(started);
            Assert.True(EarlyModule.StoppedAfterLate);
        }

        internal class EarlyModule : IInitializable
        {
            public static bool StoppedAfterLate;
            public InitializePriority InitPriority => InitializePriority.Critical;
            public bool IsInitialized { get; private set; }
            public bool Initialize() => IsInitialized = true;
            public void Uninitialize() => StoppedAfterLate = !DependencyManager.Resolve<LateModule>().IsInitialized;
        }

        private class LateModule : IInitializable
        {
            public InitializePriority InitPriority => InitializePriority.Low;
            public bool IsInitialized { get; private set; }
            public bool Initialize() => IsInitialized = DependencyManager.Resolve<EarlyModule>().IsInitialized;
            public void Uninitialize() => IsInitialized = false;
        }
    }
}
