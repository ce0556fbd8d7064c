// Stand-in for Android.Graphics (colours, points, bitmaps, typefaces, drawables) and Android.Text
// (Html, spannable text, link movement, spans). Drawables keep the resource name they show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text.Style;
using Android.Views;
using Java.Lang;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            argb = ((a & 255) << 24) | ((r & 255) << 16) | ((g & 255) << 8) | (b & 255);
        }

        public static Color Black => new Color(0, 0, 0);

        public static Color White => new Color(255, 255, 255);

        public static Color Transparent => new Color(0);

        public byte A => (byte)(argb >> 24);

        public byte R => (byte)(argb >> 16);

        public byte G => (byte)(argb >> 8);

        public byte B => (byte)argb;

        public static implicit operator int(Color color) => color.argb;

        public int ToArgb() => argb;

        public static Color Rgb(int r, int g, int b) => new Color(r, g, b);

        public static Color ParseColor(string colorString) => new Color(Res.ParseColor(colorString));

        public override string ToString() => A == 255 ? string.Format("#{0:X2}{1:X2}{2:X2}", R, G, B) : string.Format("#{0:X8}", argb);
    }

    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;

        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public void Set(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    public sealed class Typeface : Java.Lang.Object
    {
        private Typeface(TypefaceStyle style)
        {
            Style = style;
        }

        public static Typeface Default { get; } = new Typeface(TypefaceStyle.Normal);

        public static Typeface DefaultBold { get; } = new Typeface(TypefaceStyle.Bold);

        public TypefaceStyle Style { get; }

        /// <summary>
        /// The family is ignored and only the style is kept, unlike Android, which derives the
        /// typeface from the given family.
        /// </summary>
        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(style);
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class LightingColorFilter : ColorFilter
    {
        public LightingColorFilter(int mul, int add)
        {
            Mul = mul;
            Add = add;
        }

        public int Mul { get; }

        public int Add { get; }
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(string name, int width, int height)
        {
            Name = name;
            Width = width;
            Height = height;
        }

        internal string Name { get; }

        public int Width { get; }

        public int Height { get; }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// The bitmap is always 48 by 48 here, whereas Android decodes the resource and gives its
        /// real size.
        /// </summary>
        public static Bitmap DecodeResource(Resources res, int id) => new Bitmap(Res.Drawable(id), 48, 48);

        public static Bitmap DecodeStream(Stream stream)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return DecodeByteArray(buffer.ToArray(), 0, (int)buffer.Length);
        }

        // Reads the size of a PNG, GIF or JPEG image; other data is no image and gives null.
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            // No pixels are decoded here, only the size from the header, and formats that Android
            // also reads, such as WebP or BMP, give null.
            var d = data.Skip(offset).Take(length).ToArray();
            int Be(int i) => (d[i] << 8) | d[i + 1];
            if (d.Length > 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                return new Bitmap("png", (Be(16) << 16) | Be(18), (Be(20) << 16) | Be(22));
            }

            if (d.Length > 10 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F')
            {
                return new Bitmap("gif", d[6] | (d[7] << 8), d[8] | (d[9] << 8));
            }

            for (var i = 2; d.Length > 3 && d[0] == 0xFF && d[1] == 0xD8 && i + 9 < d.Length; i += 2 + Be(i + 2))
            {
                if (d[i] != 0xFF)
                {
                    break;
                }

                if (d[i + 1] >= 0xC0 && d[i + 1] <= 0xC2)
                {
                    return new Bitmap("jpeg", Be(i + 7), Be(i + 5));
                }
            }

            return null;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(string name)
        {
            Name = name;
        }

        internal string Name { get; set; }

        public ColorFilter ColorFilter { get; private set; }

        /// <summary>
        /// The base drawable reports 48 here, and so does ColorDrawable, which inherits it.
        /// Android's base Drawable and ColorDrawable report -1, meaning no intrinsic size.
        /// </summary>
        public virtual int IntrinsicWidth => 48;

        public virtual int IntrinsicHeight => 48;

        public void SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        // Each GetDrawable here gives a drawable with its own state, so it is already mutable.
        public Drawable Mutate() => this;

        /// <summary>
        /// The bounds are discarded here, while Android stores them for Bounds and for drawing.
        /// </summary>
        public void SetBounds(int left, int top, int right, int bottom)
        {
        }

        internal string Describe() =>
            Name + (ColorFilter is LightingColorFilter f ? " tint " + new Color(f.Add | unchecked((int)0xff000000)) : string.Empty);
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) : base(color.ToString())
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap) : base(bitmap?.Name)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap?.Width ?? 0;

        public override int IntrinsicHeight => Bitmap?.Height ?? 0;
    }
}

namespace Android.Text
{
    [Flags]
    public enum SpanTypes
    {
        ExclusiveExclusive = 33,
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
    }

    public interface ISpanned : ICharSequence
    {
        int Length();

        int GetSpanStart(Java.Lang.Object tag);

        int GetSpanEnd(Java.Lang.Object tag);
    }

    public class SpannableString : Java.Lang.Object, ISpanned
    {
        private readonly string text;

        public SpannableString(string source)
        {
            text = source ?? string.Empty;
        }

        public SpannableString(ICharSequence source) : this(source?.ToString())
        {
            if (source is SpannableString spanned)
            {
                Spans.AddRange(spanned.Spans);
            }
        }

        internal List<(Java.Lang.Object Span, int Start, int End)> Spans { get; } = new List<(Java.Lang.Object, int, int)>();

        public int Length() => text.Length;

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            // Out-of-range spans throw IndexOutOfRangeException here, whereas Android throws
            // Java.Lang.IndexOutOfBoundsException with the same message.
            if (start < 0 || end < start || end > text.Length)
            {
                throw new IndexOutOfRangeException(string.Format("setSpan ({0} ... {1}) ends beyond length {2}", start, end, text.Length));
            }

            Spans.Add((what, start, end));
        }

        public void RemoveSpan(Java.Lang.Object what) => Spans.RemoveAll(s => s.Span == what);

        public int GetSpanStart(Java.Lang.Object tag) => Spans.Where(s => s.Span == tag).Select(s => s.Start).DefaultIfEmpty(-1).First();

        public int GetSpanEnd(Java.Lang.Object tag) => Spans.Where(s => s.Span == tag).Select(s => s.End).DefaultIfEmpty(-1).First();

        public override string ToString() => text;
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }

    public static class Html
    {
        // Turns HTML into text with spans: links, bold and italics; <br> and paragraphs break lines.
        public static ISpanned FromHtml(string source)
        {
            var sb = new StringBuilder();
            var open = new Stack<(string Tag, int Start, string Href)>();
            var spans = new List<(Java.Lang.Object, int, int)>();
            // Only a, b, strong, i, em, br, p and div are interpreted. Other tags that Android's
            // FromHtml styles, such as u, font or headings, add no span here.
            foreach (Match m in Regex.Matches(source ?? string.Empty, "<(/?)([a-zA-Z0-9]+)([^>]*)>|[^<]+|<"))
            {
                if (!m.Groups[2].Success)
                {
                    var text = Regex.Replace(WebUtility.HtmlDecode(m.Value), @"\s+", " ");
                    sb.Append(sb.Length > 0 && sb[sb.Length - 1] == '\n' ? text.TrimStart() : text);
                    continue;
                }

                var tag = m.Groups[2].Value.ToLowerInvariant();
                if (tag == "br")
                {
                    sb.Append('\n');
                }
                else if (tag == "p" || tag == "div")
                {
                    if (sb.Length > 0 && sb[sb.Length - 1] != '\n')
                    {
                        sb.Append("\n\n");
                    }
                }
                else if (m.Groups[1].Value.Length == 0)
                {
                    var href = Regex.Match(m.Groups[3].Value, "href\\s*=\\s*[\"']([^\"']*)[\"']");
                    open.Push((tag, sb.Length, href.Success ? WebUtility.HtmlDecode(href.Groups[1].Value) : null));
                }
                else if (open.Count > 0 && open.Peek().Tag == tag)
                {
                    var (_, start, link) = open.Pop();
                    Java.Lang.Object span = tag == "a" && link != null ? new URLSpan(link)
                        : tag == "b" || tag == "strong" ? new StyleSpan(TypefaceStyle.Bold)
                        : tag == "i" || tag == "em" ? new StyleSpan(TypefaceStyle.Italic) : null;
                    if (span != null)
                    {
                        spans.Add((span, start, sb.Length));
                    }
                }
            }

            var result = new SpannableString(sb.ToString().TrimEnd('\n'));
            foreach (var (span, start, end) in spans)
            {
                result.SetSpan(span, start, System.Math.Min(end, result.Length()), SpanTypes.ExclusiveExclusive);
            }

            return result;
        }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod
    {
    }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        private static readonly LinkMovementMethod instance = new LinkMovementMethod();

        public static IMovementMethod Instance => instance;
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
    }

    public class BackgroundColorSpan : CharacterStyle
    {
        public BackgroundColorSpan(Color color)
        {
            BackgroundColor = color;
        }

        public Color BackgroundColor { get; }
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color)
        {
            ForegroundColor = color;
        }

        public Color ForegroundColor { get; }
    }

    public class StyleSpan : CharacterStyle
    {
        public StyleSpan(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }
    }

    public class URLSpan : CharacterStyle
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public string URL { get; }

        // A tapped link opens its address in the app that views it.
        public virtual void OnClick(View widget)
        {
            widget.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(URL)));
        }
    }
}
