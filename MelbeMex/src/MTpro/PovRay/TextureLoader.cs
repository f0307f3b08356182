/*
 * Keeps a static, process-wide cache of texture size and alignment by label. buildTexture stores
 * or replaces an entry, and fromCache reads it back, throwing KeyNotFoundException for a label
 * never built.
 */
using System;
using System.Collections.Generic;

namespace MTpro.PovRay
{
    internal class TextureLoader
    {
        public static void buildTexture(string label, int w, int h, AlsaZo.CVector2D align)
        {
            var cacheItem = new CacheItem();

            cacheItem.label = label;
            cacheItem.w = w;
            cacheItem.h = h;
            cacheItem.textureAlign = align;

            cache[label] = cacheItem;
        }

        public static void fromCache(string alignLabel, out int outW, out int outH, out AlsaZo.CVector2D textureAlign)
        {
            var item = cache[alignLabel];

            outW = item.w;
            outH = item.h;
            textureAlign = item.textureAlign;
        }

        /// <summary>
        /// Shared by all callers; entries are never removed.
        /// </summary>
        private static Dictionary<string, CacheItem> cache = new Dictionary<string, CacheItem>();
    }

    class CacheItem
    {
        public String label;
        public int w;
        public int h;
        public AlsaZo.CVector2D textureAlign;
    }
}
