// Stand-in for the phone: the device services the app fetches through DependencyService
// (camera and gallery, push, Firebase, settings, dialer and mail, app version, stored properties).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AFXControls.DependencyInterfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObraVan.Common;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ObraVan.Example
{
    static class DeviceServices
    {
        /// <summary>
        /// Called from HeadlessPlatform.Init while its lock is held, after Device.PlatformServices
        /// is set. Each interface is registered as a singleton, so every DependencyService lookup
        /// of it returns the same instance.
        /// </summary>
        public static void Register()
        {
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
            DependencyService.RegisterSingleton<IDeserializer>(new PropertiesStore());
            DependencyService.RegisterSingleton<IPicturePicker>(new PicturePicker());
            // One Phone object backs five interfaces, so the lookups for push, Firebase, platform
            // helper, contacts and application all return this same instance.
            var device = new Phone();
            DependencyService.RegisterSingleton<IPushService>(device);
            DependencyService.RegisterSingleton<IFirebaseService>(device);
            DependencyService.RegisterSingleton<IPlatformHelper>(device);
            DependencyService.RegisterSingleton<IContactService>(device);
            DependencyService.RegisterSingleton<IApplicationService>(device);
        }

        sealed class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                var resources = new ResourceDictionary();
                // Each named system style becomes a Label style that sets only the font size. For
                // example, TitleStyleKey maps to a Label style with FontSize 24.
                foreach (var (key, size) in new[]
                {
                    (Device.Styles.TitleStyleKey, 24.0), (Device.Styles.SubtitleStyleKey, 16.0),
                    (Device.Styles.BodyStyleKey, 14.0), (Device.Styles.ListItemTextStyleKey, 16.0),
                    (Device.Styles.ListItemDetailTextStyleKey, 14.0), (Device.Styles.CaptionStyleKey, 12.0)
                })
                    resources[key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
                return resources;
            }
        }

        /// <summary>
        /// Keeps Application.Properties in HeadlessPlatform.PropertiesFile; strings, bools and
        /// numbers keep their types on reload.
        /// </summary>
        sealed class PropertiesStore : IDeserializer
        {
            /// <summary>
            /// Reads back what SerializePropertiesAsync wrote. A missing file gives an empty
            /// dictionary, and text that is not a JSON object makes JObject.Parse throw. The work
            /// is synchronous, and the returned task has already completed.
            /// </summary>
            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                var properties = new Dictionary<string, object>();
                string file = HeadlessPlatform.PropertiesFile;
                if (File.Exists(file))
                    foreach (var property in JObject.Parse(File.ReadAllText(file)).Properties())
                        properties[property.Name] = ToValue(property.Value);
                return Task.FromResult<IDictionary<string, object>>(properties);
            }

            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                // Rewrites the whole file on each save as indented JSON, so a later load sees only
                // the last saved dictionary.
                File.WriteAllText(HeadlessPlatform.PropertiesFile, JsonConvert.SerializeObject(properties, Formatting.Indented));
                return Task.CompletedTask;
            }

            static object ToValue(JToken token)
            {
                switch (token.Type)
                {
                    case JTokenType.Null: return null;
                    case JTokenType.Boolean: return (bool)token;
                    // Integers that fit in int come back as int, and larger ones come back as
                    // long. For example, 42 gives int 42 and 3000000000 gives long 3000000000.
                    case JTokenType.Integer: return (long)token >= int.MinValue && (long)token <= int.MaxValue ? (object)(int)token : (long)token;
                    case JTokenType.Float: return (double)token;
                    case JTokenType.String: return (string)token;
                    // Arrays, objects and other token types come back as their compact JSON text,
                    // not as collections.
                    default: return token.ToString(Formatting.None);
                }
            }
        }

        /// <summary>
        /// Camera and gallery: a person names an image file; empty means cancelled.
        /// </summary>
        sealed class PicturePicker : IPicturePicker
        {
            /// <summary>
            /// True from the moment a request is made until its answer arrives on the main thread.
            /// </summary>
            public bool ImageTaskPending => ImageTaskCompletionSource != null;

            public TaskCompletionSource<Stream> ImageTaskCompletionSource { get; private set; }

            public Task<Stream> TakeImageAsStreamAsync(string tag) => Request("take", tag);

            public Task<Stream> PickImageAsStreamAsync(string tag) => Request("pick", tag);

            /// <summary>
            /// The answer callback completes the request captured here. It does not complete
            /// whatever ImageTaskCompletionSource holds at the time.
            /// </summary>
            Task<Stream> Request(string how, string tag)
            {
                HeadlessPlatform.Log($"picture: {how} {tag}");
                var request = new TaskCompletionSource<Stream>();
                ImageTaskCompletionSource = request;
                // AskOffMain delivers the answer on the main thread, so the property is cleared
                // and the task completed there. An empty path, a null path or a missing file gives
                // a null stream. Otherwise the whole file is read into memory, so the stream does
                // not keep the file open.
                HeadlessPlatform.AskOffMain("Image file path (empty = cancel)", new string[0], path =>
                {
                    ImageTaskCompletionSource = null;
                    request.SetResult(string.IsNullOrEmpty(path) || !File.Exists(path) ? null : new MemoryStream(File.ReadAllBytes(path)));
                });
                return request.Task;
            }
        }

        /// <summary>
        /// Every action here is only logged, to HeadlessPlatform.Events and the console, so a run
        /// can be checked afterwards by reading the event log.
        /// </summary>
        sealed class Phone : IPushService, IFirebaseService, IPlatformHelper, IContactService, IApplicationService
        {
            public void RegisterPush() => HeadlessPlatform.Log("push: register");

            public void UnregisterPush() => HeadlessPlatform.Log("push: unregister");

            /// <summary>
            /// Logs "firebase: name key=value ..." in the dictionary's enumeration order. A null
            /// dictionary logs only the event name.
            /// </summary>
            public void LogEvent(string eventName, Dictionary<string, string> parameter) =>
                HeadlessPlatform.Log(string.Join(" ", new[] { "firebase:", eventName }.Concat((parameter ?? new Dictionary<string, string>()).Select(p => p.Key + "=" + p.Value))));

            public void GotoSystemPushSettings() => HeadlessPlatform.Log("settings: push");

            public void OpenDial(string phoneNumber) => HeadlessPlatform.Log("dial: " + phoneNumber);

            public void OpenMailApp(string emailAddress) => HeadlessPlatform.Log("mail: " + emailAddress);

            public string GetVersionAndBuild()
            {
                var version = typeof(HeadlessPlatform).Assembly.GetName().Version;
                return $"{version.Major}.{version.Minor}.{version.Build} ({version.Revision})";
            }
        }
    }
}
