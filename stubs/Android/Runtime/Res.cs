// Stand-in for the Android resource tables: maps the app's Resource ids to names (by reflection on its
// Resource class) and reads the layout, menu, values and drawable files copied beside the app.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Util;

namespace Android.Runtime
{
    internal static class Res
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<int, (string Kind, string Name)> names = new Dictionary<int, (string, string)>();
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private static readonly Dictionary<string, string[]> arrays = new Dictionary<string, string[]>();
        private static readonly Dictionary<int, XDocument> files = new Dictionary<int, XDocument>();
        private static int nextId = 0x7f7f0000;

        internal static string Dir { get; private set; }

        internal static void Load(Type resource, string dir)
        {
            Dir = dir;
            names.Clear();
            ids.Clear();
            values.Clear();
            arrays.Clear();
            files.Clear();
            foreach (var nested in (resource?.GetNestedTypes() ?? Type.EmptyTypes).Where(t => t.Name != "Styleable"))
            {
                var kind = KindOf(nested.Name);
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var id = (int)field.GetValue(null);
                    ids[kind + "/" + field.Name] = id;
                    names.TryAdd(id, (kind, field.Name));
                }
            }

            var valuesDir = Path.Combine(dir, "values");
            foreach (var file in Directory.Exists(valuesDir) ? Directory.GetFiles(valuesDir, "*.xml") : Array.Empty<string>())
            {
                foreach (var e in XDocument.Load(file).Root.Elements())
                {
                    var name = (string)e.Attribute("name");
                    var kind = e.Name.LocalName == "item" ? (string)e.Attribute("type") : e.Name.LocalName;
                    if (kind == "string-array" || kind == "array")
                    {
                        arrays[name] = e.Elements("item").Select(i => Unescape(i.Value)).ToArray();
                    }
                    else if (name != null)
                    {
                        values[kind + "/" + name] = kind == "string" ? Unescape(e.Value) : e.Value.Trim();
                    }
                }
            }
        }

        private static string KindOf(string designerName)
        {
            switch (designerName)
            {
                case "Animation": return "anim";
                case "Attribute": return "attr";
                case "Boolean": return "bool";
                case "Dimension": return "dimen";
                default: return designerName.ToLowerInvariant();
            }
        }

        internal static string Name(int id) => id != 0 && names.TryGetValue(id, out var n) ? n.Name : null;

        internal static string Kind(int id) => names.TryGetValue(id, out var n) ? n.Kind : null;

        // The id of a resource name; ids named only in layouts get a new value, as aapt would give.
        internal static int Id(string kind, string name, bool create = false)
        {
            if (ids.TryGetValue(kind + "/" + name, out var id))
            {
                return id;
            }

            if (!create)
            {
                return 0;
            }

            id = nextId++;
            ids[kind + "/" + name] = id;
            names[id] = (kind, name);
            return id;
        }

        internal static XElement Xml(int id, string kind)
        {
            lock (files)
            {
                if (!files.TryGetValue(id, out var doc))
                {
                    var path = names.TryGetValue(id, out var n) && n.Kind == kind ? Path.Combine(Dir, kind, n.Name + ".xml") : null;
                    if (path == null || !File.Exists(path))
                    {
                        throw new Resources.NotFoundException(string.Format("Resource ID #0x{0:x} ({1}/{2}) not found", id, kind, n.Name));
                    }

                    files[id] = doc = XDocument.Load(path, LoadOptions.SetLineInfo);
                }

                return doc.Root;
            }
        }

        internal static string GetString(int id)
        {
            var name = Name(id);
            if (name == null || Kind(id) != "string" || !values.TryGetValue("string/" + name, out var text))
            {
                throw new Resources.NotFoundException(string.Format("String resource ID #0x{0:x} ({1})", id, name));
            }

            return text;
        }

        internal static string[] GetStringArray(int id)
        {
            var name = Name(id);
            // Arrays are looked up by bare name only, so any id whose name matches a string-array
            // or array entry gets its items whatever its kind. Android throws NotFoundException
            // for an id that is not an array.
            return name != null && arrays.TryGetValue(name, out var items) ? items : throw new Resources.NotFoundException("String array resource ID " + name);
        }

        internal static int GetColor(int id)
        {
            var name = Name(id);
            // Only the name is checked against the color values, not the id's kind. Android's
            // getColor also accepts a color state list file and returns its default color, which
            // this stub reports as not found.
            return name != null && values.TryGetValue("color/" + name, out var text)
                ? ParseColor(text)
                : throw new Resources.NotFoundException(string.Format("Color resource ID #0x{0:x} ({1})", id, name));
        }

        // A drawable resource: its name when a file for it exists in a drawable folder.
        internal static string Drawable(int id)
        {
            var name = Name(id);
            if (name == null || Kind(id) != "drawable" || !HasDrawable(name))
            {
                throw new Resources.NotFoundException(string.Format("Drawable resource ID #0x{0:x} ({1})", id, name));
            }

            return name;
        }

        internal static bool HasDrawable(string name) =>
            Directory.Exists(Dir) && Directory.GetDirectories(Dir, "drawable*").Any(d => Directory.GetFiles(d, name + ".*").Length > 0);

        // A value as written in a resource file: a literal or a reference such as @string/x.
        internal static string Text(string value)
        {
            if (value == null || !value.StartsWith("@") || value.StartsWith("@+"))
            {
                return value == null ? null : Unescape(value);
            }

            var parts = value.Substring(1).Split('/');
            if (parts[0] == "string")
            {
                return GetString(Id("string", parts[1]));
            }

            return values.TryGetValue(parts[0] + "/" + parts[1], out var v) ? v : value;
        }

        internal static int ParseColor(string value)
        {
            if (value.StartsWith("@color/"))
            {
                return GetColor(Id("color", value.Substring(7)));
            }

            var hex = value.TrimStart('#');
            if (hex.Length <= 4)
            {
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            }

            var argb = uint.Parse(hex, NumberStyles.HexNumber);
            return (int)(hex.Length == 6 ? argb | 0xff000000 : argb);
        }

        // A size attribute in pixels: match_parent, wrap_content, NNdp, NNsp, NNpx or @dimen/x.
        internal static int Size(string value, int fallback)
        {
            if (value == null)
            {
                return fallback;
            }

            switch (value)
            {
                case "match_parent":
                case "fill_parent":
                    return -1;
                case "wrap_content":
                    return -2;
            }

            if (value.StartsWith("@dimen/"))
            {
                return values.TryGetValue("dimen/" + value.Substring(7), out var dimen) ? Size(dimen, fallback) : fallback;
            }

            var number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            if (!float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var amount))
            {
                return fallback;
            }

            // Only px keeps its number; every other unit, sp, pt, in and mm included, is
            // multiplied by Density. Android also scales sp by the user's font scale and converts
            // pt, in and mm from physical size. Here 12sp at density 2 gives (int)(24 + 0.5) = 24
            // whatever the font setting.
            return value.EndsWith("px") ? (int)amount : (int)(amount * Resources.System.DisplayMetrics.Density + 0.5f);
        }

        private static string Unescape(string raw)
        {
            var text = raw.Trim();
            // Only a string wholly wrapped in double quotes keeps its spacing, and its quotes are
            // dropped. Android also honours quoted runs inside a string and collapses whitespace
            // outside them.
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                text = text.Substring(1, text.Length - 2);
            }
            else
            {
                text = string.Join(" ", text.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            }

            var sb = new StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] != '\\' || i + 1 == text.Length)
                {
                    sb.Append(text[i]);
                    continue;
                }

                var c = text[++i];
                if (c == 'u' && i + 4 < text.Length)
                {
                    sb.Append((char)Convert.ToInt32(text.Substring(i + 1, 4), 16));
                    i += 4;
                }
                else
                {
                    sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
            }

            return sb.ToString();
        }
    }

    // The attributes of one element of a layout file, as handed to a view's constructor.
    internal sealed class XmlAttributes : Java.Lang.Object, IAttributeSet
    {
        internal XmlAttributes(XElement element)
        {
            Element = element;
        }

        internal XElement Element { get; }

        public int AttributeCount => Element.Attributes().Count();

        public string GetAttributeValue(string namespaceUri, string name) =>
            (string)Element.Attribute(XName.Get(name, namespaceUri ?? string.Empty));

        internal string this[string name] =>
            (string)(Element.Attribute(Res.AndroidNs + name) ?? Element.Attributes().FirstOrDefault(a => a.Name.LocalName == name));
    }
}
