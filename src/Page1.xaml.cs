/*
 * Navigation page that only loads its XAML-defined content. Its OnNavigatedTo override is empty,
 * so arriving at the page runs no extra code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Telerik.Windows.Controls;

namespace TabControlCloseButton
{
    public partial class Page1 : Page
    { 
        public Page1()
        {
            InitializeComponent();
        }
         
        // Executes when the user navigates to this page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
