/*
 * Code-behind for a user control whose content comes from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace TabControlCloseButton
{
    public partial class TabStylesBase : UserControl
    {
        public TabStylesBase()
        {
            // Named XAML elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
