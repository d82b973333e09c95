/*
 * Holds a width and a height as untyped objects, both set once through the constructor.
 */
using System;

namespace TorleRix.WPF.Toolkit
{
    class Bitmap
    {
        private Object width;
        private Object height;

        public Bitmap(Object width, Object height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
