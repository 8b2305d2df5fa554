/*
 * Builds a page with one hexagon button per level in the view model and stacks the buttons in a
 * grid between two stretching spacer rows. The view model is held only as the BindingContext, so
 * code and XAML bindings read the same object. Each button carries its level's MaterialID as the
 * command parameter, and a click passes that ID to the material navigation. The remaining handlers
 * send the user home, to the about page, or back.
 */
using System;
using LanriNor.AppResources;
using LanriNor.Extensions;
using LanriNor.ViewModels.Interfaces;
using Xamarin.Forms;

namespace LanriNor.Views
{
    [Obsolete]
    public partial class LevelsView : ContentPage
    {
        /// <summary>
        /// Kept in BindingContext rather than a field; the getter casts, so a context of any other
        /// type throws on read.
        /// </summary>
        private ILevelsViewModel viewModel
        {
            get { return (ILevelsViewModel)BindingContext; }
            set { BindingContext = value; }
        }

        public LevelsView(ILevelsViewModel viewModel)
        {
            // Must run first, because ButtonsGrid is created by the XAML, and the view model must
            // be set before LoadControls reads its Levels.
            InitializeComponent();
            this.viewModel = viewModel;
            LoadControls();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private void LoadControls()
        {
            ButtonsGrid.Children.Clear();
            ButtonsGrid.RowDefinitions.Clear();
            ButtonsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            // Row 0 is the leading spacer, so level i-1 goes in row i; with 3 levels, buttons fill
            // auto rows 1 to 3 and the trailing spacer becomes row 4, which centres the buttons
            // vertically.
            for (int i = 1; i < viewModel.Levels.Count + 1; i++)
            {
                ButtonsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                var button = new CustomControls.Buttons.HexagonButton()
                {
                    Style = GetStyleByName(viewModel.Levels[i - 1].ShortName),
                    Text = viewModel.Levels[i - 1].ShortName,
                    IsDrawTick = false,
                    Command = new Command(ButtonOnClicked),
                    CommandParameter = viewModel.Levels[i - 1].MaterialID
                };

                button.SetValue(Grid.RowProperty, i);
                ButtonsGrid.Children.Add(button);
            }
            ButtonsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
        }

        private Style GetStyleByName(string shortName)
        {
            // Matching is exact and case-sensitive; any other short name gets the small style.
            switch (shortName)
            {
                case "E":
                    return Application.Current.Resources[ConstantValues.Styles.HexagonButtonBig] as Style;
                case "SP":
                    return Application.Current.Resources["HexagonButtonStyle2"] as Style;
                case "LEVEL3":
                    return Application.Current.Resources["HexagonButtonStyle3"] as Style;
                default:
                    return Application.Current.Resources[ConstantValues.Styles.HexagonButtonSmall] as Style;
            }
        }

        private void ButtonOnClicked(object parameter)
        {
            // Only a boxed int, the MaterialID set in LoadControls, reaches navigation; other
            // types are ignored.
            if (parameter.GetType() != typeof(int))
                return;
            var materialId = (int)parameter;
            Navigation.GoToMaterial(materialId);
        }

        private void HomeButton_OnClicked(object sender, EventArgs e)
        {
            Navigation.MoveToHome();
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            Navigation.MoveToAbout();
        }

        /// <summary>
        /// The back button and the banner emblem share this route back.
        /// </summary>
        private void BackButton_OnClicked(object sender, EventArgs e)
        {
            NavigateToTopic();
        }

        private void NavigateToTopic()
        {
            Navigation.MoveBack();
        }


        private void TopBaner_OnEmblemTapped(object sender, EventArgs e)
        {
            NavigateToTopic();
        }
    }
}
