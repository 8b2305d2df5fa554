// Stand-in for TwinTechsForms' FastCell (not served): a ViewCell that builds its views once and
// sets them up again each time the cell is bound to another row.
using Xamarin.Forms;

namespace TwinTechs.Controls
{
    public abstract class FastCell : ViewCell
    {
        private bool isInitialized;

        protected abstract void InitializeCell();

        protected abstract void SetupCell(bool isRecycled);

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            bool isRecycled = isInitialized;
            if (!isInitialized)
            {
                InitializeCell();
                isInitialized = true;
            }
            SetupCell(isRecycled);
        }
    }
}
