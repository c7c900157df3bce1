/*
 * A page that, when navigated to with a list of PigRegisterDetail records, builds a
 * ReportDokladOPremiestneniOS from them and stores it in Report; its back button returns to the
 * previous page.
 */
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using winreg.ViewModel;

namespace winreg.Reports.DokladOPremiestneniOS;
public sealed partial class ContainerDokladOPremiestneniOS : Page
{
    private XtraReport Report { get; set; }

    public ContainerDokladOPremiestneniOS()
	{
		this.InitializeComponent();
	}

	protected override void OnNavigatedTo(NavigationEventArgs e)
	{
		base.OnNavigatedTo(e);

		// A parameter that is null or of any other type makes the cast yield null, so Report stays
		// unset.
		var parameter = e.Parameter as List<PigRegisterDetail>;
		if (parameter != null)
		{
			this.Report = new ReportDokladOPremiestneniOS(parameter);
		}
	}

	/// <summary>
	/// When the frame has no back history, the click does nothing.
	/// </summary>
	private void btnBack_Click(object sender, RoutedEventArgs e) { if (Frame.CanGoBack) Frame.GoBack(); }
}
