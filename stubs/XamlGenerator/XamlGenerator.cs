// Stand-in for Silverlight's markup compile step: for each .xaml with x:Class, the partial class
// with an internal field per x:Name and an InitializeComponent() that loads the markup.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

namespace XamlGenerator
{
    [Generator]
    public class XamlGenerator : IIncrementalGenerator
    {
        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var assemblyName = context.CompilationProvider.Select((compilation, cancel) => compilation.AssemblyName);
            context.RegisterSourceOutput(context.AdditionalTextsProvider.Combine(assemblyName), (output, pair) =>
            {
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                XElement root = XElement.Parse(pair.Left.GetText().ToString());
                string fullName = (string)root.Attribute(x + "Class");
                int dot = fullName.LastIndexOf('.');
                var fields = root.Descendants().Where(element => element.Attribute(x + "Name") != null)
                    .Select(element => $"internal {element.Name.LocalName} {element.Attribute(x + "Name").Value};\n");
                // Unlike Silverlight's generated code, InitializeComponent has no guard against a
                // second call and does not fill the named fields with FindName; the stub's
                // LoadComponent sets them instead.
                output.AddSource(fullName + ".g.cs", $$"""
                    #pragma warning disable CS0649 // the fields are set by Application.LoadComponent
                    using System.Windows;
                    using System.Windows.Controls;
                    using Telerik.Windows.Controls;

                    namespace {{fullName.Substring(0, dot)}};

                    partial class {{fullName.Substring(dot + 1)}}
                    {
                    {{string.Concat(fields)}}
                    public void InitializeComponent() => Application.LoadComponent(this, new System.Uri("/{{pair.Right}};component/{{Path.GetFileName(pair.Left.Path)}}", System.UriKind.Relative));
                    }
                    """);
            });
        }
    }
}
