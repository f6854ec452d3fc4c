/*
 * Keeps one shared instance that holds a root page, whose IsPresented drives the menu, and a
 * navigation page whose stack handles every page switch. Initialize must run first, because all
 * other members use the two stored pages. Push decides from the new page's type whether it
 * replaces the top page, replaces a modal page or stacks on top. ShowHelp and CloseHelp only act
 * when the current page is a DataPage.
 */
using System;
using System.Linq;
using ObraVan.Common;
using ObraVan.Controls;
using ObraVan.Views;
using ObraVan.Views.Tutorial;
using Xamarin.Forms;

namespace ObraVan.Services
{
    public class NavigationService
    {
        static NavigationService instance = new NavigationService();
        public static NavigationService Instance
        {
            get
            {
                return instance;
            }
        }

        private RootPage root;
        private NavigationPage nav;

        private NavigationService()
        {
        }

        public void Initialize(RootPage rootPage, NavigationPage navPage)
        {
            if (rootPage == null || navPage == null)
            {
                throw new ArgumentNullException("RootPage and NavigationPage needs to be set!");
            }

            this.root = rootPage;
            this.nav = navPage;
        }

        public bool MenuOpen
        {
            get { return this.root.IsPresented; }
            set { this.root.IsPresented = value; }
        }

        public void Push(Type pageType)
        {
            if (pageType == null)
            {
                return;
            }

            // Last throws on an empty stack, so at least one page must already be on it.
            Page currentPage = this.nav.Navigation.NavigationStack.Last<Page>();

            // Don't switch to a page that is already open.
            if (currentPage.GetType() == pageType)
            {
                return;
            }

            // The type needs a public parameterless constructor, and the cast fails for non-Page
            // types.
            Page page = (Page)Activator.CreateInstance(pageType);

            if (page is BaseContentPage)
            {
                // base pages are replaced and not added on the stack
                this.nav.Navigation.PushAsync(page);
                // Removing the old page after the push keeps the stack from ever being empty.
                this.nav.Navigation.RemovePage(currentPage);
            }
            else if (page is ModalPage)
            {
                // remove current modal page if there is one
                if (currentPage is ModalPage)
                {
                    // Successive modal pages replace each other, so at most one sits on top.
                    this.nav.Navigation.RemovePage(currentPage);
                }

                this.nav.Navigation.PushAsync(page);
            }
            else
            {
                this.nav.Navigation.PushAsync(page);
            }
        }

        public void PopModal()
        {
            // Modal pages go on the ordinary stack in Push, so closing one is a plain pop.
            this.nav.Navigation.PopAsync();
        }

        public void ShowHelp()
        {
            DataPage dataPage = nav.CurrentPage as DataPage;

            if (dataPage != null)
            {
                // The tutorial is picked from the visible control; other controls get no overlay.
                if (dataPage.CurrentView is UnitOverviewControl)
                {
                    dataPage.ShowOverlay(new UnitOverviewTutorial());
                }
                else if (dataPage.CurrentView is SectionControl)
                {
                    dataPage.ShowOverlay(new MachineGroupTutorial());
                }
                else if (dataPage.CurrentView is UnitScrollControl)
                {
                    dataPage.ShowOverlay(new UnitTutorial());
                }
                else if (dataPage.CurrentView is MachineCarouselControl)
                {
                    dataPage.ShowOverlay(new MachineTutorial());
                }
            }
        }

        public void CloseHelp()
        {
            DataPage dataPage = nav.CurrentPage as DataPage;

            if (dataPage != null)
            {
                dataPage.CloseOverlay();
            }
        }
    }
}
