// Stand-in for the Parse SDK's ParseObject: a row of a class, read and written by key; SaveAsync stores it on
// the Parse server stand-in (ParseServer), which gives a new row its objectId.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse {
	public class ParseObject {

		internal readonly string className;
		internal readonly Dictionary<string, object> data = new Dictionary<string, object>();

		public string ObjectId { get; internal set; }

		public ParseObject (string className) {
			this.className = className;
		}

		public object this[string key] {
			get { return data[key]; }
			set { data[key] = value; }
		}

		public IEnumerable<string> Keys {
			get { return data.Keys; }
		}

		public T Get<T> (string key) {
			return (T)Convert.ChangeType(data[key], typeof(T));
		}

		public Task SaveAsync () {
			ParseServer.Save(this);
			return Task.CompletedTask;
		}

		public static ParseQuery<ParseObject> GetQuery (string className) {
			return new ParseQuery<ParseObject>(className, new List<KeyValuePair<string, object>>());
		}
	}
}
