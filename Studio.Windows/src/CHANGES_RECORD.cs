/*
 * One entry: a type code, two rectangles, a point, two colour values.
 */
namespace Studio.Windows
{
    public struct CHANGES_RECORD
    {
        public uint type;
        public RECT rect;
        public RECT origrect;
        public POINT point;
        public uint color;
        public uint refcolor;
    }
}
