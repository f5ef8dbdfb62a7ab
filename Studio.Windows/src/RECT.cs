/*
 * A rectangle given by left, top, right and bottom edges, in that field order.
 */
namespace Studio.Windows
{
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
