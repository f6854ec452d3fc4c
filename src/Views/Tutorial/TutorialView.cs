using System;
using ObraVan.Services;
using Xamarin.Forms;

namespace ObraVan.Views.Tutorial
{
	/// <summary>
	/// Full-screen help overlay: a dimmed backdrop with a card holding the headline, one page at a
	/// time and a continue button, which on the last page reads "done" and closes the help.
	/// </summary>
	public class TutorialView : ContentView
	{
		readonly View[] pages;
		readonly ContentView pageHost = new ContentView();
		readonly Button nextButton;
		int pageIndex;

		protected TutorialView(params View[] pages)
		{
			this.pages = pages;

			nextButton = new Button
			{
				TextColor = Color.White,
				Margin = new Thickness(0, 12, 0, 0)
			};
			nextButton.SetDynamicResource(BackgroundColorProperty, "DarkBlue");
			nextButton.Clicked += NextButton_Clicked;

			var card = new Grid
			{
				BackgroundColor = Color.White,
				Padding = new Thickness(16),
				Margin = new Thickness(24, 48),
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Star },
					new RowDefinition { Height = GridLength.Auto }
				}
			};
			card.Children.Add(new Label { Text = LocalizationService.Instance.GetLocalizedString("tutorial_headline"), FontSize = 20 }, 0, 0);
			card.Children.Add(pageHost, 0, 1);
			card.Children.Add(nextButton, 0, 2);

			var backdrop = new Grid { BackgroundColor = Color.FromRgba(0, 0, 0, 0.6) };
			// Keeps taps from reaching the page below the overlay.
			backdrop.GestureRecognizers.Add(new TapGestureRecognizer());
			backdrop.Children.Add(card);
			Content = backdrop;

			ShowPage(0);
		}

		void ShowPage(int index)
		{
			pageIndex = index;
			pageHost.Content = pages[index];

			bool isLast = index == pages.Length - 1;
			nextButton.Text = LocalizationService.Instance.GetLocalizedString(isLast ? "tutorial_done" : "tutorial_continue");
		}

		void NextButton_Clicked(object sender, EventArgs e)
		{
			if (pageIndex < pages.Length - 1)
			{
				ShowPage(pageIndex + 1);
			}
			else
			{
				NavigationService.Instance.CloseHelp();
			}
		}
	}
}
