/*
 * Lets an object save its state as a string and later restore it from that string.
 */
using ObraVan.Services;

namespace ObraVan.Common
{
	public interface IResumable
	{
		string SaveState();

		void LoadState(string state);
	}

}
