using Unity;

public unsafe partial class ZestawMgrDotNet
{
    /// <summary>
    /// Creates the native array that Load fills; Dispose frees it with its elements.
    /// </summary>
    public ZestawMgrDotNet(IUnityContainer container)
    {
        this.container = container;
        m_ZestawArray = NativeMethods.CreateZestawArray();
    }

    private void OnDispose()
    {
        if (m_ZestawArray != null)
        {
            NativeMethods.DestroyZestawArray(m_ZestawArray, 1u);
            m_ZestawArray = null;
        }
    }

    private void OnFinalize()
    {
        OnDispose();
    }
}
