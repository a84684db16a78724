/// <summary>
/// A fixed 228-byte native value type whose CCtor copies other into pThis through
/// Module1.CopyWorkStatistics.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 228)]
[System.Runtime.CompilerServices.NativeCppClass]
public struct work_statistics_t
{
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CCtor(work_statistics_t* pThis, work_statistics_t* other)
    {
        Module1.CopyWorkStatistics(pThis, other);
    }
}
