/*
 * Pairs a Guid identifier with raw image bytes, nothing more.
 */
using System;

namespace FoxGeneric.Classes
{
    public class ImageCache
    {
        public Guid Id { get; set; }

        public byte[] Image { get; set; }
    }
}
