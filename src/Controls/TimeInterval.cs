/*
 * Numbers the time ranges from HOUR to MONTH starting at 1, so the default value 0 names no
 * member.
 */
using ObraVan.Common;
using Xamarin.Forms;

namespace ObraVan.Controls
{
	public enum TimeInterval
	{
		HOUR = 1,
		DAY = 2,
		WEEK = 3,
		MONTH = 4
	}
}
