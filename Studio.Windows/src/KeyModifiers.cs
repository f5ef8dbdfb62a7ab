/*
 * Modifier bits are powers of two and combine: Alt | Shift = 5.
 */
namespace Studio.Windows
{ 
	public enum KeyModifiers
	{
		None = 0,
		Alt = 1,
		Control = 2,
		Shift = 4,
		Windows = 8,
	}
}
