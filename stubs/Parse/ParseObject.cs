// Stand-in for the Parse SDK's ParseObject (the Parse backend, not rebuilt; see ParseHost.cs).
// A client copy of one row: fields by key, sent to the server by SaveAsync (only the fields set or
// incremented since the last fetch or save, as the real SDK sends them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		internal readonly string className;
		internal Dictionary<string, object> data = new Dictionary<string, object>();
		readonly HashSet<string> dirty = new HashSet<string>();
		readonly Dictionary<string, long> increments = new Dictionary<string, long>();

		public ParseObject(string className) { this.className = className; }

		public string ObjectId { get; internal set; }

		public object this[string key]
		{
			get { return data[key]; }
			set { data[key] = value; dirty.Add(key); increments.Remove(key); }
		}

		public T Get<T>(string key) { return Cast<T>(data[key]); }

		public void Increment(string key)
		{
			object value;
			data[key] = AddNumber(data.TryGetValue(key, out value) ? value : 0, 1);
			if (!dirty.Contains(key))
				increments[key] = (increments.TryGetValue(key, out long n) ? n : 0) + 1;
		}

		public Task SaveAsync()
		{
			Commit();
			ParseHost.Save();
			return Task.CompletedTask;
		}

		public static ParseQuery<ParseObject> GetQuery(string className) { return new ParseQuery<ParseObject>(className); }

		// Writes the changed fields into the server's row (a new row, and ObjectId, on first save).
		internal void Commit()
		{
			var table = ParseHost.Table(className);
			if (ObjectId == null)
			{
				ObjectId = ParseHost.NewId();
				table[ObjectId] = new Dictionary<string, object>();
			}
			var row = table[ObjectId];
			foreach (string key in dirty)
				row[key] = data[key];
			foreach (var inc in increments)
				row[inc.Key] = AddNumber(row.TryGetValue(inc.Key, out object value) ? value : 0, inc.Value);
			dirty.Clear();
			increments.Clear();
			data = new Dictionary<string, object>(row);
		}

		internal static ParseObject FromRow(string className, string id, Dictionary<string, object> row)
		{
			ParseObject o = className == "_User" ? new ParseUser() : new ParseObject(className);
			o.ObjectId = id;
			o.data = new Dictionary<string, object>(row);
			return o;
		}

		internal static T Cast<T>(object value)
		{
			if (value == null) return default(T);
			if (value is T) return (T)value;
			return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
		}

		static bool IsNumber(object v)
		{
			TypeCode c = Convert.GetTypeCode(v);
			return c >= TypeCode.SByte && c <= TypeCode.Decimal;
		}

		static object AddNumber(object value, long n)
		{
			if (value is double || value is float || value is decimal) return Convert.ToDouble(value) + n;
			long sum = Convert.ToInt64(value) + n;
			return sum >= int.MinValue && sum <= int.MaxValue ? (object)(int)sum : sum;
		}

		// Equality by value, as the server compares: numbers by number (an int 5 matches a long 5).
		internal static bool ValuesEqual(object a, object b)
		{
			if (a == null || b == null) return a == b;
			if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
			return a.Equals(b);
		}
	}
}
