/*
 * Declares how to log a named event together with string key/value parameters.
 */
using System.Collections.Generic;

namespace ObraVan.Common
{
	public interface IFirebaseService
	{
		void LogEvent(string eventName, Dictionary<string, string> parameter);
	}
}
