// Stand-in for the Parse SDK's ParseQuery<T>: equality conditions on a class's rows, answered by the Parse
// server stand-in (ParseServer). FirstAsync gives the first matching row, or a faulted task when none matches.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse {
	public class ParseQuery<T> where T : ParseObject {

		readonly string className;
		readonly List<KeyValuePair<string, object>> conditions;

		internal ParseQuery (string className, List<KeyValuePair<string, object>> conditions) {
			this.className = className;
			this.conditions = conditions;
		}

		public ParseQuery<T> WhereEqualTo (string key, object value) {
			List<KeyValuePair<string, object>> more = new List<KeyValuePair<string, object>>(conditions);
			more.Add(new KeyValuePair<string, object>(key, value));
			return new ParseQuery<T>(className, more);
		}

		public Task<T> FirstAsync () {
			ParseObject row = ParseServer.First(className, conditions);
			if (row == null) return Task.FromException<T>(new Exception("No results matched the query."));
			return Task.FromResult((T)row);
		}
	}
}
