/// <summary>
/// A fixed 22-byte native value type: CCtor copies other into pThis through
/// Module1.CopyWspomagItem, and Dtor releases pThis through Module1.DestroyWspomagItem.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 22)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct CWspomagItem
{
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CCtor(CWspomagItem* pThis, CWspomagItem* other)
    {
        Module1.CopyWspomagItem(pThis, other);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Dtor(CWspomagItem* pThis)
    {
        Module1.DestroyWspomagItem(pThis);
    }
}
