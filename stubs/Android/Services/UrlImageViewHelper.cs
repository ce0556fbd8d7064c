// Stand-in for Koush's UrlImageViewHelper: shows the placeholder, downloads the image with HttpClient in the background, then shows it (named by its URL) on the UI thread.
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Services;
using Android.Widget;

namespace Koush
{
    public static class UrlImageViewHelper
    {
        private static readonly HttpClient Http = new HttpClient();
        private static readonly ConditionalWeakTable<ImageView, string> Wanted = new ConditionalWeakTable<ImageView, string>();

        public static void SetUrlDrawable(ImageView imageView, string url)
        {
            SetUrlDrawable(imageView, url, 0);
        }

        public static void SetUrlDrawable(ImageView imageView, string url, int defaultResource)
        {
            imageView.SetImageResource(defaultResource);
            Wanted.AddOrUpdate(imageView, url);
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return;
            }
            DeviceHooks.Background(async () =>
            {
                byte[] data;
                try
                {
                    data = await Http.GetByteArrayAsync(uri);
                }
                catch (HttpRequestException)
                {
                    return;
                }
                var bitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length);
                DeviceHooks.Post(() =>
                {
                    // A recycled row may want another image by now.
                    if (bitmap != null && Wanted.TryGetValue(imageView, out var current) && current == url)
                    {
                        imageView.SetImageDrawable(new BitmapDrawable(imageView.Resources, bitmap) { Name = url });
                    }
                });
            });
        }
    }
}
