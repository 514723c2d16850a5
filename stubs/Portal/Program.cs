// Stand-in for the vendor portal, a sign-in service: answers the server component wizard's login
// and database update on this machine (default port 5080, any host name). Its users are in users.txt
// beside it; a database update is kept in databases-<API key>.json beside it and printed. Any other
// GET answers with a plain page, which the proxy test can ask for.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

var folder = AppDomain.CurrentDomain.BaseDirectory;
var listener = new HttpListener();
listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://*:5080/");
listener.Start();
Console.WriteLine("Portal stand-in listening on " + listener.Prefixes.First());
while (true)
{
    var context = listener.GetContext();
    string answer;
    if (context.Request.HttpMethod == "POST")
    {
        var body = JObject.Parse(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd());
        var known = File.ReadAllLines(Path.Combine(folder, "users.txt"))
            .Any(line => line.Split(' ') is var parts && parts.Length == 2 && parts[0] == (string)body["Username"] && parts[1] == (string)body["Password"]);
        if (!known)
        {
            answer = "{\"Ok\":false,\"Message\":\"Invalid portal username or password\"}";
        }
        else if (context.Request.Url.AbsolutePath == "/api/databases")
        {
            File.WriteAllText(Path.Combine(folder, "databases-" + (string)body["ApiKey"] + ".json"), body["Databases"].ToString());
            Console.WriteLine("Databases of " + body["ApiKey"] + ": " + body["Databases"].ToString(Newtonsoft.Json.Formatting.None));
            answer = "{\"Ok\":true}";
        }
        else
        {
            answer = "{\"Ok\":true}";
        }
        Console.WriteLine(context.Request.Url.AbsolutePath + " " + body["Username"] + ": " + answer);
    }
    else
    {
        answer = "Portal stand-in";
    }
    var bytes = Encoding.UTF8.GetBytes(answer);
    context.Response.ContentType = context.Request.HttpMethod == "POST" ? "application/json" : "text/plain";
    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
    context.Response.Close();
}
