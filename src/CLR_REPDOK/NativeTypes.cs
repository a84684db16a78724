namespace CLR_REPDOK
{
    /// <summary>
    /// Native records of the documents bridge. Module1 reads them at fixed offsets: SWaluta is 16
    /// bytes, CfgData 12 (an int and two strings), DocTypeData 8 (two strings), RdfDocumentInfo
    /// four ints and a string array at +16.
    /// </summary>
    public struct SWaluta { }

    public struct CfgData { }

    public struct DocTypeData { }

    public struct RdfDocumentInfo { }

    /// <summary>
    /// Native scope objects whose lifetime brackets the managed scopes of Module1.aimb/aimc and
    /// aimd/aime.
    /// </summary>
    public struct SagePLPerformanceMeter { }

    public struct RepeatAskScope { }
}
