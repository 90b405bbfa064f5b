// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// Adapted from shared/reference/headless-forms.
using System;
using System.IO;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>Installs the phone's side of Xamarin.Forms on the calling thread (which becomes the main thread).</summary>
    public sealed class HeadlessPlatform
    {
        HeadlessPlatform() { }

        /// <summary>The installed platform. Also keeps Dialogs alive: MessagingCenter holds subscribers weakly.</summary>
        public static HeadlessPlatform Current { get; private set; }

        public MainLoop Loop { get; private set; }
        public HeadlessPlatformServices Services { get; private set; }
        public InMemoryDeserializer Properties { get; private set; }
        public Dialogs Dialogs { get; private set; }

        public static HeadlessPlatform Init(string runtimePlatform = "Android", TargetIdiom idiom = TargetIdiom.Phone, string storageDirectory = null)
        {
            Current?.Dialogs.Unsubscribe(); // re-Init in the same process (e.g. one test after another)
            var p = new HeadlessPlatform { Loop = new MainLoop(), Properties = new InMemoryDeserializer(), Dialogs = new Dialogs() };
            SynchronizationContext.SetSynchronizationContext(p.Loop);
            p.Services = new HeadlessPlatformServices(p.Loop, runtimePlatform,
                storageDirectory ?? Path.Combine(Path.GetTempPath(), "renmeto-phone-" + Environment.ProcessId));
            Device.PlatformServices = p.Services;
            Device.Info = new HeadlessDeviceInfo();
            Device.SetIdiom(idiom);
            Device.SetFlags(Array.Empty<string>());
            DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResourcesProvider>();
            DependencyService.RegisterSingleton<IDeserializer>(p.Properties);
            p.Dialogs.Subscribe();
            return Current = p;
        }
    }
}
