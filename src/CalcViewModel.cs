/*
 * Holds a tab title taken from localized resources and a text value that the setter stores only
 * when it differs from the current one.
 */
using Xamarin.Forms;

namespace ZenleNex
{
    public class CalcViewModel : BaseViewModel
    {

        string _MyText;

        public string MyText
        {
            get { return _MyText; }
            set { if (_MyText != value) { _MyText = value; } }
        }


        public CalcViewModel()
        {
            Title = AppResources.tab4label;
        }
    }
}
