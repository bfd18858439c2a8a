// Host side of the Parse backend stand-in (not part of the Parse SDK; the scripts never call it).
// The backend is a game's server, kept here as plain data in the process:
//   ParseHost.Open(string serverFile, string deviceFolder)
//     serverFile: the server's data (every class and object, the users with their passwords, the
//       Facebook links) as JSON. Read at Open (missing file = empty server) and written after every
//       save, sign-up, link and cloud function that changes a row. Every device (host run) opened on
//       the same file shares it. null = memory only.
//     deviceFolder: the session, i.e. ParseUser.CurrentUser, kept in deviceFolder/parse_session.txt
//       (the user's ObjectId), written on sign-up, log-in and log-out, read back at Open.
//       null = memory only.
//   ParseHost.Reset(): an empty in-memory server and no current user.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Parse
{
	public static class ParseHost
	{
		static string serverFile, sessionFile;
		internal static Store Data = new Store();

		public static void Open(string serverFile, string deviceFolder)
		{
			ParseHost.serverFile = serverFile;
			sessionFile = deviceFolder == null ? null : Path.Combine(deviceFolder, "parse_session.txt");
			Data = serverFile != null && File.Exists(serverFile)
				? JsonSerializer.Deserialize<Store>(File.ReadAllText(serverFile)) : new Store();
			foreach (var table in Data.Classes.Values)
				foreach (var row in table.Values)
					foreach (string key in row.Keys.ToList())
						row[key] = FromJson(row[key]);
			ParseUser.CurrentUser = null;
			if (sessionFile != null && File.Exists(sessionFile))
			{
				string id = File.ReadAllText(sessionFile).Trim();
				if (Table("_User").ContainsKey(id))
					ParseUser.CurrentUser = (ParseUser)ParseObject.FromRow("_User", id, Table("_User")[id]);
			}
		}

		public static void Reset() { Open(null, null); }

		internal static Dictionary<string, Dictionary<string, object>> Table(string className)
		{
			Dictionary<string, Dictionary<string, object>> table;
			if (!Data.Classes.TryGetValue(className, out table))
				Data.Classes[className] = table = new Dictionary<string, Dictionary<string, object>>();
			return table;
		}

		// ObjectIds are never reused: nothing is ever deleted, so the row count only grows.
		internal static string NewId() { return (Data.Classes.Values.Sum(t => t.Count) + 1).ToString("D10"); }

		internal static void Save()
		{
			if (serverFile != null)
				Write(serverFile, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true }));
		}

		internal static void SaveSession()
		{
			if (sessionFile == null) return;
			if (ParseUser.CurrentUser == null) File.Delete(sessionFile);
			else Write(sessionFile, ParseUser.CurrentUser.ObjectId);
		}

		static void Write(string file, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllText(file, text);
		}

		static object FromJson(object value)
		{
			if (!(value is JsonElement e)) return value;
			switch (e.ValueKind)
			{
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number:
					if (e.TryGetInt32(out int i)) return i;
					if (e.TryGetInt64(out long l)) return l;
					return e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}

	// The server's data as it is kept in the server file.
	sealed class Store
	{
		public Dictionary<string, Dictionary<string, Dictionary<string, object>>> Classes { get; set; } = new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();
		public Dictionary<string, string> Passwords { get; set; } = new Dictionary<string, string>();	// user ObjectId -> password
		public Dictionary<string, FacebookLink> Links { get; set; } = new Dictionary<string, FacebookLink>();	// user ObjectId -> link
	}

	sealed class FacebookLink
	{
		public string Id { get; set; }
		public string AccessToken { get; set; }
		public System.DateTime Expiration { get; set; }
	}
}
