/*
 * Two delegate types: one returns a Bitmap, the other takes a Size and returns nothing.
 */
using System.Drawing;

namespace GraphAppCE
{
    public delegate Bitmap GetDataViewBitmap();

    public delegate void ResizeDataViewBitmap(Size sz);
}
