// Part of the phone's stand-in: builds a component's elements from the XAML embedded in its
// assembly, as the phone's XAML parser does. Layout has nothing to act on without a renderer and is
// read past.
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        internal static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        // resourceLocator is "/Assembly;component/Path.xaml".
        internal static void Load(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            XElement root = Read(Assembly.Load(parts[0]), parts[1])
                ?? throw new InvalidOperationException("No XAML at " + resourceLocator);
            Fill(component, root, component);
        }

        // The root of the XAML embedded in assembly under path, or null where there is none.
        internal static XElement Read(Assembly assembly, string path)
        {
            using (Stream stream = assembly.GetManifestResourceStream(path))
            {
                return stream == null ? null : XDocument.Load(stream).Root;
            }
        }

        static object Create(XElement element, object component)
        {
            // The presentation namespace holds the controls; a clr-namespace names its own.
            string clrNamespace = element.Name.Namespace == Presentation
                ? "System.Windows.Controls"
                : element.Name.NamespaceName.Replace("clr-namespace:", "").Split(';')[0];
            Type type = typeof(XamlLoader).Assembly.GetType(clrNamespace + "." + element.Name.LocalName)
                ?? throw new InvalidOperationException("Unknown XAML element " + element.Name);
            object created = Activator.CreateInstance(type);
            Fill(created, element, component);
            return created;
        }

        // Sets target's names, texts and visibility, hooks its events to the component's methods and
        // adds the elements under it.
        static void Fill(object target, XElement element, object component)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.IsNamespaceDeclaration || (attribute.Name.Namespace == Xaml && name != "Name"))
                {
                    continue;
                }
                EventInfo handled = type.GetEvent(name);
                PropertyInfo property = type.GetProperty(name);
                if (handled != null)
                {
                    MethodInfo handler = component.GetType().GetMethod(attribute.Value,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        ?? throw new InvalidOperationException(component.GetType().Name + " has no " + attribute.Value + " for " + name);
                    handled.AddEventHandler(target, handler.CreateDelegate(handled.EventHandlerType, component));
                }
                else if (property != null)
                {
                    property.SetValue(target, property.PropertyType.IsEnum
                        ? Enum.Parse(property.PropertyType, attribute.Value)
                        : attribute.Value);
                }
                // Any other attribute is layout.
            }
            foreach (XElement child in element.Elements())
            {
                if (child.Name.LocalName.Contains('.'))
                {
                    // A property element fills a list of the target's (its lifetime objects); any
                    // other (rows) is layout.
                    PropertyInfo property = type.GetProperty(child.Name.LocalName.Split('.')[1]);
                    if (property?.GetValue(target) is IList list)
                    {
                        foreach (XElement item in child.Elements())
                        {
                            list.Add(Create(item, component));
                        }
                    }
                }
                else if (target is Panel panel)
                {
                    panel.Children.Add((UIElement)Create(child, component));
                }
                else if (target is ContentControl control)
                {
                    control.Content = Create(child, component);
                }
                else
                {
                    throw new InvalidOperationException(type.Name + " holds no " + child.Name.LocalName);
                }
            }
        }
    }
}
