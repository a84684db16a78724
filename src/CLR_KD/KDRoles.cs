/*
 * Holds one role name, one role Guid and an array of five more Guids as static fields, all
 * assigned by the static constructor before the class is first used.
 */
using System;

namespace CLR_KD
{
    internal class KDRoles
    {
        public static string NAME_KADRY_ADMIN;
        public static Guid GUID_KADRY_ADMIN;
        public static Guid[] GUIDS;
        
        static KDRoles()
        {
            NAME_KADRY_ADMIN = "Administrator programu Kadry i Płace";
            
            GUID_KADRY_ADMIN = new Guid("{985EC631-2815-4aa4-8F06-781577374914}");
            GUIDS = new Guid[5];
            GUIDS[0] = new Guid("{ED8B0DCC-D32D-41fc-940D-53EB78664824}");
            GUIDS[1] = new Guid("{4F4DCF1D-4DB2-485e-A0E9-2FEE048892F2}");
            GUIDS[2] = new Guid("{AA3801FD-E55F-4a00-A0DE-E113F90F49AC}");
            GUIDS[3] = new Guid("{CCEC289A-7ECD-402f-AE5A-F873BC84E2C9}");
            GUIDS[4] = new Guid("{72F9B6D6-2215-4558-BF78-51D27FE86958}");
        }
    }
}
