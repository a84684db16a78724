/*
 * Provides two static handlers that cancel changes to the dictionary identified by
 * KDDefs.GUID_WZORCE_DICT. One handles changes to the dictionary itself and the other handles
 * changes to its elements.
 */
using Symfonia.Common.Defs;
using Symfonia.Common.StructTree.Struct;

namespace CLR_KD
{
    public class KDDict
    {
        public static void DictCanChange(object sender, CancelDictionaryChangingEventArgs args)
        {
            if (null != args.OldDict && null != ((IIdentifiable)args.OldDict).Id && default(DataChangeType) != args.ChangeType && KDDefs.GUID_WZORCE_DICT == ((IIdentifiable)args.OldDict).Id.GuidId)
            {
                args.CancelEvent("Modyfikacja słownika 'Słownik wzorców' nie jest możliwa");
            }
        }

        public static void DictElemCanChange(object sender, CancelElementChangingEventArgs args)
        {
            // Element edits pass when Module1.wtq equals 1, when the kind's IntId is 0, or when
            // the Guid differs; the null checks run first, so missing data never throws.
            if (null != args.Element && null != args.Element.ElementKind && 0 != args.Element.ElementKind.IntId && 1 != Module1.wtq && KDDefs.GUID_WZORCE_DICT == args.Element.ElementKind.GuidId)
            {
                args.CancelEvent("Modyfikacja elementów słownika 'Słownik wzorców' dostępna jest tylko \njako modyfikacja 'Wzorca pracownika' z okna wzorców.");
            }
        }
    }
}
