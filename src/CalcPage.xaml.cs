/*
 * Converts points typed into eMom at 2500 points per unit, showing the rounded value in eRes and
 * that value floored to a half unit in ePay.
 */
using System;
using Xamarin.Forms;

namespace ZenleNex
{
	public partial class CalcPage : ContentPage
	{
		private CalcViewModel viewModel;
		public string Res;

		public CalcPage()
		{
			InitializeComponent();
			viewModel = new CalcViewModel();
			this.BindingContext = viewModel;

			lbl1.Text = AppResources.puntimomosylabel;
			lbl2.Text = AppResources.puntimomosyconverterlabel;
			lbl3.Text = AppResources.puntimomosyspendlabel;

		}

		void eMom_TextChanged(object sender, TextChangedEventArgs e)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				string newText = e.NewTextValue;
				decimal points;

				// Empty or unparsable input resets both outputs to zero.
				if (string.IsNullOrWhiteSpace(newText) || !Decimal.TryParse(newText, out points))
				{
					eRes.Text = "0";
					ePay.Text = "0";
				}
				else
				{
					decimal res = (Math.Round(points / 2500, 2));

					eRes.Text = res.ToString();
					double valore = Double.Parse(eRes.Text);
					double parteIntera = Math.Truncate(valore);

					double delta = valore - parteIntera;

					// Adds 0.5 to the whole part only when the fraction is at least a half: 4000
					// points gives 1.6 and pays 1.5.
					ePay.Text = (parteIntera + (delta >= 0.5 ? 0.5d : 0.0)).ToString();
				}
			});
		}

	}
}
