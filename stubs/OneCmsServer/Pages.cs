// Stand-in for the CMS web service: the pages it serves (terms, privacy, articles, the web sign-in), a PDF and photos.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace OneCmsServer
{
    internal static class Pages
    {
        public static readonly byte[] Png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAADklEQVR42mOYBwYMEAoAM+YHac1LCGkAAAAASUVORK5CYII=");

        public static string Html(string title, string body, string script = null)
        {
            return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(title) + "</title>"
                + (script == null ? string.Empty : "<script>" + script + "</script>")
                + "</head>\n<body>\n<h1>" + WebUtility.HtmlEncode(title) + "</h1>\n" + body + "\n</body></html>\n";
        }

        public static string P(string text)
        {
            return "<p>" + WebUtility.HtmlEncode(text) + "</p>";
        }

        public static string A(string href, string text)
        {
            return "<p><a href=\"" + WebUtility.HtmlEncode(href) + "\">" + WebUtility.HtmlEncode(text) + "</a></p>";
        }

        /// <summary>A one-page PDF showing the lines in Helvetica.</summary>
        public static byte[] Pdf(params string[] lines)
        {
            var text = new StringBuilder("BT /F1 14 Tf 72 770 Td 18 TL");
            foreach (var line in lines)
            {
                text.Append(" (").Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '");
            }

            text.Append(" ET");
            var latin1 = Encoding.Latin1;
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + latin1.GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Length; i++)
            {
                offsets.Add(latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }

            var xref = latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }

            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return latin1.GetBytes(pdf.ToString());
        }
    }
}
