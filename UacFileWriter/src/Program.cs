using System;
using System.Text;

namespace UacFileWriter
{
	static class Program
	{
		static void Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("At least 2 parameter need to be provided (Action + path)");
				return;
			}

			var myAction = (Action)Convert.ToInt32(args[0]);
			var path = args[1];
			string content = null;
			if (args.Length > 2)
			{
				content = args[2];
			}
			switch (myAction)
			{
				case Action.CreateFile:
					CreateFile(path, content);
					return;
				case Action.RemoveFile:
					RemoveFile(path);
					return;
				default:
					Console.WriteLine("Unknown action {0}", myAction);
					return;
			}
		}

		static void RemoveFile(string path)
		{
			System.IO.File.Delete(path);
		}

		static void CreateFile(string path, string content)
		{
			System.IO.File.WriteAllText(path, content, Encoding.UTF8);
		}
	}

	public enum Action
	{
		CreateFile = 1,
		RemoveFile = 2
	}
}
