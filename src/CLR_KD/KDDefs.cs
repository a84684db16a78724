/*
 * Static values set once on first use: the Guid that KDDict compares dictionaries and element
 * kinds against to block edits, an owner code, and a long and a short dictionary name.
 */
using System;

namespace CLR_KD
{
    class KDDefs
    {
        public static Guid GUID_WZORCE_DICT;
        public static string KADRY_OWNER;
        public static string WZORCE_DICT_MAIN;
        public static string WZORCE_DICT_SHORT;

        static KDDefs()
        {
            GUID_WZORCE_DICT = new Guid("{763BF060-3937-46fa-BEC2-9AF381A782A8}");
            KADRY_OWNER = "KIP";
            WZORCE_DICT_MAIN = "Słownik Wzorców";
            WZORCE_DICT_SHORT = "Wzorce";
        }
    }
}
