/*
 * Runs the worker's startup on a background task. It records the process bitness, opens a DI
 * instance for every database of every subscription, and verifies metadata for each subscription.
 * It then starts the instance timer, sets the process size and finally raises the ready flag. A
 * failed connection stops startup with the flag still false, after logging and emailing; an
 * exception is handled the same way by the continuation. TestDiConnections returns before any of
 * this finishes, so callers must poll IsReadyForDiCalls.
 */
using System;
using System.Threading;
using Common.Logging;
using Microsoft.Practices.ServiceLocation;
using ServerComponent.Shared.Control;
using ServerComponent.Shared.Model;

namespace ServerComponent.Worker.DiApi.Control
{
    static class DiSetupController
    {
        /// <summary>
        /// Written only by the startup task, as its last successful step. It stays false after a
        /// failed connection or a thrown exception.
        /// </summary>
        internal static bool IsReadyForDiCalls;

        /// <summary>
        /// Holds 32 or 64, or 0 for any other pointer size. It is 0 until the startup task reaches
        /// DetermineBitness.
        /// </summary>
        internal static int Bitness;

        public static void TestDiConnections()
        {
            // Task.Run returns at once and the body runs on a pool thread, so neither static field
            // is set when this method returns.
            System.Threading.Tasks.Task.Run(() =>
            {
                var logger = ServiceLocator.Current.GetInstance<ILogController>();

                var message = "Worker client starting";
                Console.WriteLine(message);
                logger.LogMessage($"Startup: {message}", LogEntryType.Debug);

                Bitness = DetermineBitness();

                message = $"DI-API Worker started in {Bitness} bit version.";
                Console.WriteLine(message);
                logger.LogMessage($"Startup: {message}", LogEntryType.Debug);

                message = "Testing SAP Connections";
                Console.WriteLine(message);
                logger.LogMessage($"Startup: {message}", LogEntryType.Debug);

                // The same Values collection feeds both the connection loop and the metadata loop
                // below.
                var subscriptions = SubscriptionController.GetSubscriptionCollection().Values;

                //Test connections to database
                foreach (var subscription in subscriptions)
                {
                    foreach (var database in subscription.SapDatabases)
                    {
                        // The first database that exhausts its retries ends the whole startup.
                        // Later subscriptions are left untested and no metadata is verified.
                        // HandleStartupException has already emailed about that database, so this
                        // adds a second email naming the subscription.
                        if (!TryConnection(subscription, database))
                        {
                            message = $"Could not connect to one or more databases during startup. <br/> Please verify that the server is setup correctly. <br/> Server has now been terminated for subscription: {subscription.Name}";
                            Console.WriteLine(message);
                            logger.LogMessage($"Startup: {message}", LogEntryType.Debug);
                            EmailController.SendExceptionEmail(message);
                            return;
                        }
                    }
                }

                message = "SAP connection OK";
                Console.WriteLine(message);
                logger.LogMessage($"Startup: {message}", LogEntryType.Debug);

                message = "Verifying Metadata";
                Console.WriteLine(message);
                logger.LogMessage($"Startup: {message}", LogEntryType.Debug);

                // Reached only when every database of every subscription connected.
                foreach (var subscription in subscriptions)
                {                    
                    MetadataController.VerifyDatabaseMetadata(subscription);
                }

                Console.WriteLine("All done. Lets start handling requests.");

                DiInstanceController.StartTimer();

                DiInstanceController.SetProcessSize();

                // Set after the timer and process size, so the flag means every earlier step
                // completed.
                IsReadyForDiCalls = true;

                logger.LogMessage("Startup: Successfully started DI-API Worker client", LogEntryType.Debug);
            }).ContinueWith(task =>
            {
                // A startup step that throws is logged and emailed like a failed connection, so
                // the worker does not stay unready without a word.
                var message = "Startup: Could not start DI-API Worker client - Error: " + task.Exception?.GetBaseException();
                Console.WriteLine(message);
                ServiceLocator.Current.GetInstance<ILogController>().LogMessage(message, LogEntryType.Debug);
                EmailController.SendExceptionEmail(message);
            }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
        }
        
        private static int DetermineBitness()
        {
            // IntPtr.Size is 4 bytes in a 32-bit process and 8 in a 64-bit one.
            switch (IntPtr.Size)
            {
                case 4:
                    return 32;
                case 8:
                    return 64;
                default:
                    return 0;
            }
        }

        /// <summary>
        ///     Attempt to create DI Object 10 times.
        /// </summary>
        private static bool TryConnection(Subscription subscription, SapDatabaseModel database)
        {
            // Attempts 1 to 9 each sleep three minutes after a failure, and a failure on attempt
            // 10 returns false. That allows up to 27 minutes of waiting per database.
            var maxTries = 10;
            var counter = 0;
            while (true)
            {
                try
                {
                    counter++;
                    var connectionInformation = SubscriptionController.GetConnectionInformationFromApiKeyAndDatabase(subscription.ApiKey, database.Database);
                    // Success means only that GetInstance did not throw; the returned instance is
                    // discarded.
                    DiInstanceController.GetInstance(connectionInformation);
                    return true;
                }
                catch (Exception exception)
                {
                    // Reports the deepest exception found, looking at most two InnerException
                    // levels down, and falls back to the outer exception itself.
                    if (exception.InnerException?.InnerException != null)
                    {
                        if (!HandleStartupException(database, counter, maxTries, exception.InnerException.InnerException)) return false;
                    }
                    else if (exception.InnerException != null)
                    {
                        if (!HandleStartupException(database, counter, maxTries, exception.InnerException)) return false;
                    }
                    else
                    {
                        if (!HandleStartupException(database, counter, maxTries, exception)) return false;
                    }
                }
            }
        }

        private static bool HandleStartupException(SapDatabaseModel database, int counter, int maxTries, Exception innerException)
        {
            // Counter is 1 on the first attempt, so counter 10 with maxTries 10 ends the retries.
            if (counter >= maxTries)
            {
                var message =
                    "Startup: Could not connect to SAP database: " + database.Company + " - Error: " +
                    innerException;
                ServiceLocator.Current.GetInstance<ILogController>().LogMessage(message,
                    LogEntryType.Debug);
                EmailController.SendExceptionEmail(message);
                return false;
            }

            ServiceLocator.Current.GetInstance<ILogController>().LogMessage(
                "Startup:  Could not connect to SAP database: " + database.Company + " - Error: " + innerException +
                ". Retrying in 3 min.", LogEntryType.Debug);
            // Blocks the pool thread running startup; no other work on this path proceeds
            // meanwhile.
            Thread.Sleep(TimeSpan.FromMinutes(3));
            return true;
        }
    }
}
