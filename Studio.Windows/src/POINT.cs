namespace Studio.Windows
{
    /// <summary>
    /// Field order mirrors native POINT.
    /// </summary>
    public struct POINT
    {
        public int x;
        public int y;
    }
}
