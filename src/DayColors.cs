/*
 * Keeps two WPF Color values, KolorCzcionki and KolorTla, together as a struct.
 */
using System.Windows.Media;

public struct DayColors
{
    public Color KolorCzcionki;
    public Color KolorTla;
}
