using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;
using ServerComponent.Shared.Model;

namespace ServerComponent.Shared.Control
{
    /// <summary>
    /// The saved subscriptions, keyed by API key, in one settings file that is read on every call
    /// so that the service and the wizard see each other's saves.
    /// </summary>
    public static class SubscriptionController
    {
        /// <summary>
        /// The appSettings key "SettingsFolder", by default the common application data folder's
        /// "Elderix IT\ServerComponent".
        /// </summary>
        public static string SettingsFolder { get; set; } = ConfigurationManager.AppSettings["SettingsFolder"] ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Elderix IT", "ServerComponent");

        private static string SettingsFile => Path.Combine(SettingsFolder, "Subscriptions.json");

        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented
        };

        public static bool DoesSubscriptionApiKeyExist(string apiKey)
        {
            return apiKey != null && GetSubscriptionCollection().ContainsKey(apiKey);
        }

        public static Subscription GetSubscriptionFromApiKey(string apiKey)
        {
            return GetSubscriptionCollection()[apiKey];
        }

        public static Dictionary<string, Subscription> GetSubscriptionCollection()
        {
            return File.Exists(SettingsFile)
                ? JsonConvert.DeserializeObject<Dictionary<string, Subscription>>(File.ReadAllText(SettingsFile), JsonSettings)
                : new Dictionary<string, Subscription>();
        }

        public static void AddOrUpdateSubscriptionAndSave(string apiKey, Subscription subscription)
        {
            var subscriptions = GetSubscriptionCollection();
            subscriptions[apiKey] = subscription;
            Directory.CreateDirectory(SettingsFolder);
            File.WriteAllText(SettingsFile, JsonConvert.SerializeObject(subscriptions, JsonSettings));
        }
    }

    public static class SubscriptionImportController
    {
        /// <summary>
        /// Reads a subscription file: a JSON object with ApiKey, Username, Name, ServerUrl and
        /// Product. A file that is no such object, or has no API key, throws.
        /// </summary>
        public static SubscriptionImport ImportSubscription(string path)
        {
            var subscriptionImport = JsonConvert.DeserializeObject<SubscriptionImport>(File.ReadAllText(path));
            if (string.IsNullOrWhiteSpace(subscriptionImport?.ApiKey))
            {
                throw new InvalidDataException("The subscription file holds no API key: " + path);
            }
            return subscriptionImport;
        }
    }
}
