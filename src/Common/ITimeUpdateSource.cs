/*
 * Declares an event carrying a TimeInterval and a boolean, matching ITimeAware.UpdateInterval's
 * parameters.
 */
using System;
using ObraVan.Controls;

namespace ObraVan.Common
{
	public interface ITimeUpdateSource
	{
		event Action<TimeInterval, bool> OnTimeUpdate;
	}
}
