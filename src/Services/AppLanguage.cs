/*
 * Lists nine language codes whose values follow their order, with en as 0.
 */
namespace ObraVan.Services
{
	public enum AppLanguage {
		en,
		de,
		es,
		pt,
		tr,
		zh,
		ru,
		hi,
		vi
	}
}
