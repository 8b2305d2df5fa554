/*
 * Fills a list cell from a bound ICellViewModel: icon, name and either the completion text or,
 * once the item is done, a tick image.
 */
using TwinTechs.Controls;
using LanriNor.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanriNor.Views.Cells
{
	public partial class SimpleFastCell : FastCell
	{
        protected override void InitializeCell()
        {
            InitializeComponent();
        }

        protected override void SetupCell(bool isRecycled)
        {
            ICellViewModel model = BindingContext as ICellViewModel;
            // If the binding context is null or not an ICellViewModel, nothing is updated and the
            // cell keeps its previous contents.
            if (model != null)
            {
                MainImage.Source = ImageSource.FromFile(model.IconPath);
                TextLabel.Text = model.Name;
                CompletionStringLabel.Text = model.CompletionString;
                // The two visibility flags are set together so exactly one of the completion text
                // and the tick shows.
                CompletionStringLabel.IsVisible = !model.IsDone;
                TickImage.IsVisible = model.IsDone;
            }
        }
	}
}
