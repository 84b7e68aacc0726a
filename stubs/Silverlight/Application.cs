// Stand-in for the Silverlight runtime's System.Windows: the application, the element tree and the
// XAML reader behind Application.LoadComponent. Nothing draws or lays out.
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
            Deployment.Current.Dispatcher.BeginInvoke(() => Startup?.Invoke(this, new StartupEventArgs()));
        }

        public static Application Current { get; private set; }

        public FrameworkElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;

        // Never raised: this host does not unload the page.
        public event EventHandler Exit { add { } remove { } }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal bool RaiseUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs e = new() { ExceptionObject = exception };
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string resourceName = resourceLocator.OriginalString.TrimStart('/').Replace(";component/", ".");
            using Stream stream = component.GetType().Assembly.GetManifestResourceStream(resourceName);
            Load(component, XElement.Load(stream), component);
        }

        private static void Load(object target, XElement markup, object root)
        {
            foreach (XAttribute attribute in markup.Attributes())
            {
                EventInfo handledEvent = target.GetType().GetEvent(attribute.Name.LocalName);
                handledEvent?.AddEventHandler(target, Delegate.CreateDelegate(handledEvent.EventHandlerType, root, attribute.Value));
                if (attribute.Name.LocalName == "Name")
                {
                    // Named fields are filled here; in Silverlight the generated
                    // InitializeComponent fills them with FindName after loading.
                    root.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(root, target);
                }
            }
            // Other attributes and dotted elements (Grid.Row, Grid.RowDefinitions) are layout only.
            foreach (XElement childMarkup in markup.Elements().Where(element => !element.Name.LocalName.Contains('.')))
            {
                // Types are matched by local name among this stub assembly's types, ignoring the
                // XML namespace, which Silverlight's reader maps to a CLR namespace.
                FrameworkElement child = (FrameworkElement)Activator.CreateInstance(typeof(Application).Assembly.GetTypes().First(type => type.Name == childMarkup.Name.LocalName));
                Load(child, childMarkup, root);
                if (target is ContentControl control)
                {
                    control.Content = child;
                }
                else
                {
                    ((FrameworkElement)target).Elements.Add(child);
                }
            }
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();

        public Dispatcher Dispatcher { get; } = new();
    }

    public class RoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; internal set; }
    }

    public class PropertyPath(string path)
    {
        public string Path { get; } = path;
    }

    public class FrameworkElement
    {
        // Children, Items, or what shows Content and Header.
        internal PresentationFrameworkCollection Elements => field ??= new(this);

        public FrameworkElement Parent { get; internal set; }

        public double Opacity { get; set; } = 1;

        /// <summary>
        /// Width and Height default to 0 in this stub; in Silverlight they default to NaN, meaning
        /// automatic size.
        /// </summary>
        public double Width { get; set; }

        public double Height { get; set; }

        // A value that is not an element is shown by a TextBlock.
        internal object Show(object value)
        {
            Elements.Add(value as FrameworkElement ?? new TextBlock { Text = value.ToString() });
            return value;
        }
    }

    public class PresentationFrameworkCollection(FrameworkElement owner) : Collection<FrameworkElement>
    {
        protected override void InsertItem(int index, FrameworkElement item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }
}
