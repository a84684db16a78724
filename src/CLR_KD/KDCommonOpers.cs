/*
 * Holds three static Guid arrays that each contain the same two operation Guids, EditAttributes at
 * index 0 and EditDict at index 1. The static constructor fills them before the class is first
 * used. Each field is a separate array, so changing an element in one array does not affect the
 * others.
 */
using System;
using Symfonia.Common.StructTree.Struct;

namespace CLR_KD
{
    internal class KDCommonOpers
    {
        public static Guid[] g_CorePermission_RolesZarzadzWynagr;
        public static Guid[] g_CorePermission_RolesWdrazanie;
        public static Guid[] g_CorePermission_RolesModyfDanych;

        static KDCommonOpers()
        {
            g_CorePermission_RolesZarzadzWynagr=new Guid[2];
            g_CorePermission_RolesWdrazanie=new Guid[2];
            g_CorePermission_RolesModyfDanych=new Guid[2];
            g_CorePermission_RolesZarzadzWynagr[0]=FDicts.OperationsGuids.EditAttributes;
            g_CorePermission_RolesZarzadzWynagr[1]=FDicts.OperationsGuids.EditDict;
            g_CorePermission_RolesWdrazanie[0]=FDicts.OperationsGuids.EditAttributes;
            g_CorePermission_RolesWdrazanie[1]=FDicts.OperationsGuids.EditDict;
            g_CorePermission_RolesModyfDanych[0]=FDicts.OperationsGuids.EditAttributes;
            g_CorePermission_RolesModyfDanych[1]=FDicts.OperationsGuids.EditDict;
        }
    }
}
