using System.Collections.Generic;
using Unity;

public unsafe partial class WorkMgrDotNet
{
    /// <summary>
    /// Creates the colour cache and the native work array; Dispose frees the array.
    /// </summary>
    public WorkMgrDotNet(IUnityContainer container)
    {
        this.container = container;
        DayColorsCache = new Dictionary<long, DayColors>();
        m_Array = NativeMethods.CreateWorkArray();
    }

    private void OnDispose()
    {
        if (m_Array != null)
        {
            NativeMethods.DestroyWorkArray(m_Array, 1u);
            m_Array = null;
        }
    }

    private void OnFinalize()
    {
        OnDispose();
    }
}
