/*
 * Moves entries back and forth between the tab control and a menu. Each tab header holds a text
 * label and an "x" button. Clicking the button fades the tab's opacity from 1 to 0 over one
 * second, then removes the tab and adds a menu item with the label's text. Clicking a menu item
 * fades and removes it the same way, then builds a new tab from its text. The constructor seeds
 * three tabs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;  
using System.Windows.Media.Animation;
using Telerik.Windows.Controls; 

namespace TabControlCloseButton
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            AddNewRadTabitem("Tab 1");
            AddNewRadTabitem("Tab 2");
            AddNewRadTabitem("Tab 3");
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            RadButton btn = e.OriginalSource as RadButton;
            // The owning tab is found by walking up the visual tree from the clicked button.
            RadTabItem item = btn.ParentOfType<RadTabItem>();
            RemoveTabAnimationStart(item); 
        }

        private void AddNewMenuItemFrom(string header)
        {
            RadMenuItem item = new RadMenuItem();
            // A space is appended on every move, so a tab labelled "Tab 1 " becomes the menu
            // header "Tab 1  ".
            item.Header = header + " "; 
            menu.Items.Add(item); 
        }

        private void RemoveTabAnimationStart(RadTabItem item)
        {
            DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation();
            animation.Duration = new System.TimeSpan(0, 0, 1);
            animation.From = 1;
            animation.To = 0; 

            System.Windows.Media.Animation.Storyboard story = new System.Windows.Media.Animation.Storyboard();
            System.Windows.Media.Animation.Storyboard.SetTarget(animation, item);
            System.Windows.Media.Animation.Storyboard.SetTargetProperty(animation, new PropertyPath("(Opacity)"));
            story.Children.Add(animation);
            story.Begin();
            // The tab is removed only after the fade ends. If Remove returns false because an
            // earlier fade already took it out, no second menu item is added.
            story.Completed += (ssender, eargs) =>
            {
                if (!tabControl.Items.Remove(item))
                    return;
                // Reads the first TextBlock in the tab's visual tree, which is the header label
                // built in AddNewRadTabitem.
                string text = item.ChildrenOfType<TextBlock>().First().Text; 
                this.AddNewMenuItemFrom(text);
            };
        }

        private void menu_ItemClick(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            RadMenuItem item = e.OriginalSource as RadMenuItem;
            RemoveMenuItemStartAnimation(item);
        }


        private void RemoveMenuItemStartAnimation(RadMenuItem item)
        {
            DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation();
            animation.Duration = new System.TimeSpan(0, 0, 1);
            animation.From = 1;
            animation.To = 0;

            System.Windows.Media.Animation.Storyboard story = new System.Windows.Media.Animation.Storyboard();
            System.Windows.Media.Animation.Storyboard.SetTarget(animation, item);
            System.Windows.Media.Animation.Storyboard.SetTargetProperty(animation, new PropertyPath("(Opacity)"));
            story.Children.Add(animation);
            story.Begin();
            story.Completed += (ssender, eargs) =>
            {
                // Same guard as for tabs: a menu item removed by an earlier click does not create
                // a duplicate tab.
                if (!menu.Items.Remove(item))
                    return;
                string text = item.ChildrenOfType<TextBlock>().First().Text;
                this.AddNewRadTabitem(text);
            };
        }

        private void AddNewRadTabitem(string header)
        {
            RadTabItem item = new RadTabItem();
            StackPanel panel = new StackPanel();
            panel.Orientation = System.Windows.Controls.Orientation.Horizontal;
              
            panel.Children.Add(new TextBlock() {Text = header + " "});

            RadButton btn;
            panel.Children.Add(btn = new RadButton()
            {
                Width = 20,
                Height = 20,
                Content = "x"
            });
            // All close buttons share one handler, which finds its tab from the event source.
            btn.Click += RadButton_Click;
            item.Header = panel;

            tabControl.Items.Add(item); 
        }
    }
}
