// Stand-in for the server component service: listens on the named pipe "ServerComponentService"
// (the name PipeController uses) and prints each request it gets.
using System;
using System.IO;
using System.IO.Pipes;

Console.WriteLine("Server component service stand-in listening on pipe ServerComponentService");
while (true)
{
    using (var pipe = new NamedPipeServerStream("ServerComponentService", PipeDirection.In))
    {
        pipe.WaitForConnection();
        using (var reader = new StreamReader(pipe))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " request: " + line);
            }
        }
    }
}
