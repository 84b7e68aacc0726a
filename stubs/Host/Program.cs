// Stand-in for the browser plug-in: starts the application and prints its root visual's tree, a
// number per element; a number typed on a line clicks that element.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TabControlCloseButton;
using Telerik.Windows.Controls;

App app = new App();
string line = "";
while (line != null)
{
    Deployment.Current.Dispatcher.Run();
    FrameworkElement[] elements = app.RootVisual.ChildrenOfType<FrameworkElement>().Prepend(app.RootVisual).ToArray();
    for (int number = 0; number < elements.Length; number++)
    {
        string indent = "";
        for (FrameworkElement parent = elements[number].Parent; parent != null; parent = parent.Parent)
        {
            indent += "  ";
        }
        string text = elements[number] is TextBlock textBlock ? $" \"{textBlock.Text}\"" : "";
        Console.WriteLine($"{indent}{number} {elements[number].GetType().Name}{text}");
    }
    line = Console.ReadLine();
    FrameworkElement clicked = int.TryParse(line, out int chosen) ? elements.ElementAtOrDefault(chosen) : null;
    (clicked as RadButton)?.OnClick();
    (clicked as RadMenuItem)?.OnClick();
}
