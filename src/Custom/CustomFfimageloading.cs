/*
 * Image view whose constructor presets loading: a placeholder shows while loading and on errors,
 * and images are cached for 30 days.
 */
using System;
using FFImageLoading;
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldebex.Custom
{
    public class CustomFfimageloading : CachedImage
    {
        public CustomFfimageloading()
        {
            LoadingPlaceholder = "placeholder";
            ErrorPlaceholder = "placeholder";

            // Default cache settings
            CacheDuration = TimeSpan.FromDays(30);
            // With zero retries, a failed load shows the error placeholder at once.
            RetryCount = 0;
            RetryDelay = 250;
            CacheType = CacheType.All;
        }
    }
}
