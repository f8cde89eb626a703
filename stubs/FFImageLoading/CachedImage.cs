// Stand-in for FFImageLoading.Forms: an Image with the caching settings; loading images is a renderer's work.
using System;
using FFImageLoading.Cache;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public ImageSource LoadingPlaceholder { get; set; }
        public ImageSource ErrorPlaceholder { get; set; }
        public TimeSpan? CacheDuration { get; set; }
        public int RetryCount { get; set; }
        public int RetryDelay { get; set; }
        public CacheType CacheType { get; set; }
    }
}

namespace FFImageLoading.Cache
{
    public enum CacheType { Memory, Disk, All }
}
