/*
 * Resolves to the platform effect registered as Xamarin.ShadowEffect; its attach and detach
 * overrides only call the base class.
 */
using Xamarin.Forms;

namespace ObraVan.Common
{
	public class ShadowEffect : RoutingEffect
	{
		public ShadowEffect() : base("Xamarin.ShadowEffect")
		{
		}

		protected override void OnAttached()
		{
			base.OnAttached();
		}

		protected override void OnDetached()
		{
			base.OnDetached();
		}
	}
}
