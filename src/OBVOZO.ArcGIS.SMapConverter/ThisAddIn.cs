/*
 * Holds the add-in's fixed descriptive metadata as constant strings: its name, identifier,
 * description and authoring details. It also provides a string-to-UID extension method and the
 * identifiers of the two launch buttons. Nothing here reads state or talks to the host; every
 * member returns a literal or a new object.
 */
using ESRI.ArcGIS.Desktop.AddIns;

namespace OBVOZO.ArcGIS.SMapConverter
{
    internal static class ThisAddIn
    {
        internal static string Name
        {
            get
            {
                return "数値地図データ変換ツール";
            }
        }


        internal static string AddInID
        {
            get
            {
                return "{5573C276-F049-4bfe-A2C7-0BD3294ACA89}";
            }
        }


        internal static string Company
        {
            get
            {
                return "Example Maps Corporation";
            }
        }


        internal static string Version
        {
            get
            {
                return "10.5.0";
            }
        }


        internal static string Description
        {
            get
            {
                return "国土地理院発行の数値地図 地図データを ArcGIS で利用可能なファイルに変換するツールです。";
            }
        }


        internal static string Author
        {
            get
            {
                return "Example Maps Corporation";
            }
        }


        internal static string Date
        {
            get
            {
                return "2017/02/24";
            }
        }



        // -------------------------------------------------------------------------------------
        // 拡張メソッド
        // -------------------------------------------------------------------------------------
        internal static ESRI.ArcGIS.esriSystem.UID ToUID(this string id)
        {
            // Each call creates a new UID COM object and sets its Value to the given string, so
            // callers can pass a ProgID or GUID string wherever the ArcObjects API expects a UID.
            ESRI.ArcGIS.esriSystem.UID uid = new ESRI.ArcGIS.esriSystem.UIDClass();
            uid.Value = id;
            return uid;
        }

        // -------------------------------------------------------------------------------------
        // アドイン ID 一覧
        // -------------------------------------------------------------------------------------
        internal class IDs
        {
            /// <summary>
            /// The two identifiers differ only in the Catalog/Map segment. That matches the split
            /// between ExecSmapCnv and its subclass ExecSmapCnvMap.
            /// </summary>
            internal static string ExecSmapCnv { get { return "SoldaDor_SMapCnvCatalogAddIn_ExecSmapCnv"; } }

            internal static string ExecSmapCnvMap { get { return "SoldaDor_SMapCnvMapAddIn_ExecSmapCnv"; } }
        }
    }
}
