// Stand-ins for the Silverlight runtime's dispatcher, animation and browser bridge.
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly List<(DateTime Due, Action Work)> queue = new();

        public void BeginInvoke(Action work) => BeginInvoke(work, TimeSpan.Zero);

        internal void BeginInvoke(Action work, TimeSpan delay) => queue.Add((DateTime.UtcNow + delay, work));

        // Runs queued and timed work, in order of when it is due, until none is left.
        public void Run()
        {
            while (queue.Count > 0)
            {
                var next = queue.MinBy(item => item.Due);
                queue.Remove(next);
                TimeSpan wait = next.Due - DateTime.UtcNow;
                if (wait > TimeSpan.Zero)
                {
                    Thread.Sleep(wait);
                }
                try
                {
                    next.Work();
                }
                catch (Exception exception) when (Application.Current.RaiseUnhandledException(exception))
                {
                }
            }
        }
    }
}

namespace System.Windows.Media.Animation
{
    public class DoubleAnimation
    {
        internal FrameworkElement Target;

        internal PropertyPath TargetProperty;

        public TimeSpan Duration { get; set; }

        public double From { get; set; }

        public double To { get; set; }
    }

    // No frames: when the longest Duration has passed, each property takes its To, then Completed is raised.
    public class Storyboard
    {
        public List<DoubleAnimation> Children { get; } = new();

        public event EventHandler Completed;

        public static void SetTarget(DoubleAnimation animation, FrameworkElement target) => animation.Target = target;

        public static void SetTargetProperty(DoubleAnimation animation, PropertyPath path) => animation.TargetProperty = path;

        public void Begin() => Deployment.Current.Dispatcher.BeginInvoke(() =>
        {
            foreach (DoubleAnimation animation in Children)
            {
                animation.Target.GetType().GetProperty(animation.TargetProperty.Path.Trim('(', ')')).SetValue(animation.Target, animation.To);
            }
            Completed?.Invoke(this, EventArgs.Empty);
        }, Children.Max(animation => animation.Duration));
    }
}

namespace System.Windows.Browser
{
    // The hosting page: a script it is asked to run is written to standard error.
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    public class HtmlWindow
    {
        public void Eval(string code) => Console.Error.WriteLine(code);
    }
}
