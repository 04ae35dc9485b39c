// Stand-in for the phone system's CSTA API library: writes any message payload (arguments, replies, events) as XML and reads it back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace CSTA_API
{
    /// <summary>
    /// One generic codec for every payload type: strings, numbers, enums, dates, byte arrays,
    /// DataTables, arrays, lists, dictionaries, and classes or structs by their public fields and
    /// public read/write properties. An element carries a "t" attribute with the type name when
    /// the value's type is not the declared one, and "null" when the value is null.
    /// </summary>
    public static class CstaSerializer
    {
        private const int MaxDepth = 64;

        public static XElement Write(string elementName, object value, Type declared)
        {
            XElement e = new XElement(elementName);
            WriteValue(e, value, declared, 0);
            return e;
        }

        public static object Read(XElement e, Type declared)
        {
            return ReadValue(e, declared, 0);
        }

        private static void WriteValue(XElement e, object value, Type declared, int depth)
        {
            if (depth > MaxDepth)
                throw new InvalidOperationException("payload nested too deeply");
            if (value == null)
            {
                e.SetAttributeValue("null", "1");
                return;
            }
            Type type = value.GetType();
            if (type != declared)
                e.SetAttributeValue("t", TypeName(type));

            if (IsScalar(type))
                e.Value = ScalarToString(value);
            else if (value is byte[])
                e.Value = Convert.ToBase64String((byte[])value);
            else if (value is DataTable)
                WriteTable(e, (DataTable)value);
            else if (value is IDictionary)
            {
                Type[] kv = DictionaryTypes(type);
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    XElement item = new XElement("e");
                    WriteValue(AddChild(item, "k"), entry.Key, kv[0], depth + 1);
                    WriteValue(AddChild(item, "v"), entry.Value, kv[1], depth + 1);
                    e.Add(item);
                }
            }
            else if (value is IEnumerable)
            {
                Type itemType = ItemType(type);
                foreach (object item in (IEnumerable)value)
                    WriteValue(AddChild(e, "i"), item, itemType, depth + 1);
            }
            else
            {
                foreach (MemberInfo member in Members(type))
                {
                    FieldInfo field = member as FieldInfo;
                    PropertyInfo prop = member as PropertyInfo;
                    object memberValue = field != null ? field.GetValue(value) : prop.GetValue(value, null);
                    WriteValue(AddChild(e, member.Name), memberValue, field != null ? field.FieldType : prop.PropertyType, depth + 1);
                }
            }
        }

        private static object ReadValue(XElement e, Type declared, int depth)
        {
            if (depth > MaxDepth)
                throw new InvalidOperationException("payload nested too deeply");
            if ((string)e.Attribute("null") == "1")
                return null;
            string typeName = (string)e.Attribute("t");
            Type type = typeName != null ? ResolveType(typeName) : declared;

            if (IsScalar(type))
                return ScalarFromString(e.Value, type);
            if (type == typeof(byte[]))
                return Convert.FromBase64String(e.Value);
            if (typeof(DataTable).IsAssignableFrom(type))
                return ReadTable(e);
            if (type.IsArray)
            {
                Type itemType = type.GetElementType();
                List<XElement> items = e.Elements("i").ToList();
                Array array = Array.CreateInstance(itemType, items.Count);
                for (int i = 0; i < items.Count; i++)
                    array.SetValue(ReadValue(items[i], itemType, depth + 1), i);
                return array;
            }
            object obj = Create(type);
            if (obj is IDictionary)
            {
                Type[] kv = DictionaryTypes(type);
                foreach (XElement item in e.Elements("e"))
                    ((IDictionary)obj)[ReadValue(item.Element("k"), kv[0], depth + 1)] = ReadValue(item.Element("v"), kv[1], depth + 1);
                return obj;
            }
            if (obj is IList)
            {
                Type itemType = ItemType(type);
                foreach (XElement item in e.Elements("i"))
                    ((IList)obj).Add(ReadValue(item, itemType, depth + 1));
                return obj;
            }
            foreach (MemberInfo member in Members(type))
            {
                XElement child = e.Element(member.Name);
                if (child == null)
                    continue;
                FieldInfo field = member as FieldInfo;
                PropertyInfo prop = member as PropertyInfo;
                if (field != null)
                    field.SetValue(obj, ReadValue(child, field.FieldType, depth + 1));
                else
                    prop.SetValue(obj, ReadValue(child, prop.PropertyType, depth + 1), null);
            }
            return obj;
        }

        private static XElement AddChild(XElement parent, string name)
        {
            XElement child = new XElement(name);
            parent.Add(child);
            return child;
        }

        private static bool IsScalar(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        private static string ScalarToString(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            if (value is string && NeedsEscape((string)value))
                return "~" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes((string)value));
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Strings that XML text would not carry unchanged (control characters, carriage returns,
        /// outer white space, a leading "~") travel as "~" and their UTF-8 bytes in base64.
        /// </summary>
        private static bool NeedsEscape(string text)
        {
            if (text.Length == 0)
                return false;
            if (text[0] == '~' || char.IsWhiteSpace(text[0]) || char.IsWhiteSpace(text[text.Length - 1]))
                return true;
            foreach (char c in text)
            {
                if (c == '\r' || (c < ' ' && c != '\n' && c != '\t') || c == '\uFFFE' || c == '\uFFFF' || char.IsSurrogate(c))
                    return true;
            }
            return false;
        }

        private static object ScalarFromString(string text, Type type)
        {
            if (type == typeof(string))
                return text.StartsWith("~") ? System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(text.Substring(1))) : text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(Guid))
                return new Guid(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static void WriteTable(XElement e, DataTable table)
        {
            string oldName = table.TableName;
            if (string.IsNullOrEmpty(table.TableName))
                table.TableName = "Table";
            StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
            table.WriteXml(text, XmlWriteMode.WriteSchema);
            table.TableName = oldName;
            e.Add(XElement.Parse(text.ToString()));
        }

        private static DataTable ReadTable(XElement e)
        {
            DataTable table = new DataTable();
            XElement content = e.Elements().FirstOrDefault();
            if (content != null)
                table.ReadXml(content.CreateReader());
            return table;
        }

        /// <summary>
        /// Public instance fields, and public properties that can be both read and written and
        /// take no index, in declaration order; delegates and pointers are left out.
        /// </summary>
        private static IEnumerable<MemberInfo> Members(Type type)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!field.IsInitOnly && Carried(field.FieldType))
                    yield return field;
            }
            foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (prop.CanRead && prop.CanWrite && prop.GetIndexParameters().Length == 0
                    && prop.GetSetMethod() != null && prop.GetGetMethod() != null && Carried(prop.PropertyType))
                    yield return prop;
            }
        }

        private static bool Carried(Type type)
        {
            return !typeof(Delegate).IsAssignableFrom(type) && type != typeof(IntPtr) && !type.IsPointer;
        }

        private static object Create(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return FormatterServices.GetUninitializedObject(type);
        }

        private static Type ItemType(Type type)
        {
            if (type.IsArray)
                return type.GetElementType();
            foreach (Type i in type.GetInterfaces().Concat(new Type[] { type }))
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                    return i.GetGenericArguments()[0];
            }
            return typeof(object);
        }

        private static Type[] DictionaryTypes(Type type)
        {
            foreach (Type i in type.GetInterfaces().Concat(new Type[] { type }))
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                    return i.GetGenericArguments();
            }
            return new Type[] { typeof(object), typeof(object) };
        }

        /// <summary>
        /// A type name without assembly versions: the full name, generic arguments in brackets
        /// ("System.Collections.Generic.List`1[ClientEngine.X+Y]"), "[]" for arrays.
        /// </summary>
        public static string TypeName(Type type)
        {
            if (type.IsArray)
                return TypeName(type.GetElementType()) + "[]";
            if (type.IsGenericType)
                return type.GetGenericTypeDefinition().FullName + "[" + string.Join(",", type.GetGenericArguments().Select(TypeName).ToArray()) + "]";
            return type.FullName;
        }

        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        public static Type ResolveType(string name)
        {
            lock (s_Types)
            {
                Type found;
                if (!s_Types.TryGetValue(name, out found))
                {
                    found = ParseType(name);
                    s_Types[name] = found;
                }
                return found;
            }
        }

        private static Type ParseType(string name)
        {
            if (name.EndsWith("[]"))
                return ParseType(name.Substring(0, name.Length - 2)).MakeArrayType();
            int open = name.IndexOf('[');
            if (open < 0)
                return FindType(name);
            Type definition = FindType(name.Substring(0, open));
            List<Type> args = new List<Type>();
            int level = 0, start = open + 1;
            for (int i = open + 1; i < name.Length - 1; i++)
            {
                if (name[i] == '[')
                    level++;
                else if (name[i] == ']')
                    level--;
                else if (name[i] == ',' && level == 0)
                {
                    args.Add(ParseType(name.Substring(start, i - start)));
                    start = i + 1;
                }
            }
            args.Add(ParseType(name.Substring(start, name.Length - 1 - start)));
            return definition.MakeGenericType(args.ToArray());
        }

        private static Type FindType(string fullName)
        {
            Type type = Type.GetType(fullName);
            if (type != null)
                return type;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName);
                if (type != null)
                    return type;
            }
            throw new TypeLoadException("unknown payload type " + fullName);
        }
    }
}
