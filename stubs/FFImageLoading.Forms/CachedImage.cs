// Stand-in for FFImageLoading.Forms (CachedImage), written for this machine: the package is not served
// here. An Image whose source is also known by a cache key: whenever Source, BindingContext or
// CacheKeyFactory changes, the key is worked out again (by CacheKeyFactory, else from the source).
// Downsampling and the fade animation are drawing hints; nothing is drawn here.
using System;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public static readonly BindableProperty CacheKeyFactoryProperty =
            BindableProperty.Create(nameof(CacheKeyFactory), typeof(ICacheKeyFactory), typeof(CachedImage),
                propertyChanged: (b, o, n) => ((CachedImage)b).UpdateCacheKey());

        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty FadeAnimationForCachedImagesProperty =
            BindableProperty.Create(nameof(FadeAnimationForCachedImages), typeof(bool), typeof(CachedImage), true);

        public ICacheKeyFactory CacheKeyFactory
        {
            get => (ICacheKeyFactory)GetValue(CacheKeyFactoryProperty);
            set => SetValue(CacheKeyFactoryProperty, value);
        }

        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }

        public bool FadeAnimationForCachedImages
        {
            get => (bool)GetValue(FadeAnimationForCachedImagesProperty);
            set => SetValue(FadeAnimationForCachedImagesProperty, value);
        }

        /// <summary>The cache key of the current source, or null when there is no source.</summary>
        public string CacheKey { get; private set; }

        /// <summary>
        /// Why the last key could not be made (CacheKeyFactory threw), else null. As with a failed
        /// load, the image then has no key; the page goes on.
        /// </summary>
        public Exception CacheKeyError { get; private set; }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == SourceProperty.PropertyName)
                UpdateCacheKey();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            UpdateCacheKey();
        }

        void UpdateCacheKey()
        {
            CacheKey = null;
            CacheKeyError = null;
            var source = Source;
            if (source == null || source.IsEmpty)
                return;

            var factory = CacheKeyFactory;
            try
            {
                CacheKey = factory != null ? factory.GetKey(source, BindingContext) : DefaultKey(source);
            }
            catch (Exception ex)
            {
                CacheKeyError = ex;
            }
        }

        static string DefaultKey(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    return "file:" + file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                default:
                    // Streams and other sources have no name: each instance is its own entry.
                    return source.GetType().Name + ":" + source.GetHashCode();
            }
        }
    }
}
