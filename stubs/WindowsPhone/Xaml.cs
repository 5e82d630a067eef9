// Stand-in for the Windows Phone runtime: reads the XAML embedded in an app's assembly and
// builds it onto its component. What the stand-in doesn't model is skipped.
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    static class Xaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // Where a child element goes in its parent.
        static readonly string[] ContentProperties = { "Children", "Child", "Content", "Buttons" };

        // Takes "/Assembly;component/Page.xaml" as well as "/Page.xaml".
        internal static XElement Read(Assembly assembly, Uri uri)
        {
            string name = uri.OriginalString.Split(";component/").Last().TrimStart('/');
            using (IO.Stream stream = assembly.GetManifestResourceStream(name))
            {
                return XElement.Load(stream);
            }
        }

        internal static void Build(object target, XElement element, object component)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                PropertyInfo property = type.GetProperty(name);
                EventInfo handler = type.GetEvent(name);
                // Values in braces, such as bindings and resources, are left unset here;
                // Silverlight resolves them.
                if (name == "Name")
                    (component as FrameworkElement)?.Names[attribute.Value] = target;
                else if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else if (property != null && property.CanWrite && !attribute.Value.StartsWith("{"))
                    property.SetValue(target, Value(attribute.Value, property.PropertyType));
            }
            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    PropertyInfo property = type.GetProperty(parts[1]);
                    if (property != null)
                        foreach (XElement item in child.Elements())
                            Put(target, property, Create(item, component));
                }
                else
                    Put(target, ContentProperties.Select(type.GetProperty).FirstOrDefault(p => p != null), Create(child, component));
            }
        }

        // The xmlns picks the stand-in namespace.
        static object Create(XElement element, object component)
        {
            Assembly stand_in = typeof(Xaml).Assembly;
            string ns = element.Name.NamespaceName, name = element.Name.LocalName;
            Type type = ns.StartsWith("clr-namespace:")
                ? stand_in.GetType(ns.Substring(14).Split(';')[0] + "." + name)
                : stand_in.GetType("System.Windows.Controls." + name) ?? stand_in.GetType("System.Windows." + name);
            // An element of an unknown type is dropped with its children, where Silverlight's
            // parser throws.
            if (type == null)
                return null;
            object target = Activator.CreateInstance(type);
            Build(target, element, component);
            return target;
        }

        static void Put(object target, PropertyInfo property, object value)
        {
            if (property == null || value == null)
                return;
            if (property.GetValue(target) is IList list)
                list.Add(value);
            else
                property.SetValue(target, value);
        }

        static object Value(string text, Type type)
        {
            if (type == typeof(Uri))
                return new Uri(text, UriKind.RelativeOrAbsolute);
            return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type);
        }
    }
}
