using System;
using System.IO;
using System.IO.Pipes;
using Common.Logging;

namespace ServerComponent.Shared.Control
{
    public static class PipeController
    {
        public const string PipeName = "ServerComponentService";

        /// <summary>
        /// Asks the server component service, over its named pipe, to reload its settings; when
        /// nothing listens, that is logged and nothing else happens.
        /// </summary>
        public static void ReloadServerSettings()
        {
            try
            {
                using (var pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.Out))
                {
                    pipe.Connect(2000);
                    using (var writer = new StreamWriter(pipe))
                    {
                        writer.WriteLine("ReloadServerSettings");
                    }
                }
            }
            catch (Exception e) when (e is TimeoutException || e is IOException)
            {
                new LogController().LogMessage("The server component service did not take the reload request: " + e.Message, LogEntryType.Warning);
            }
        }
    }
}
