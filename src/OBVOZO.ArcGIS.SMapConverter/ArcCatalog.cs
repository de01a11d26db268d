/*
 * Gives the add-in static access to the host ArcCatalog application and to views of it: its
 * document, its IGxApplication and IDockableWindowManager interfaces, and its document events. The
 * application is looked up through AddInStartupObject.GetHook and cached in a static field. Every
 * other property derives from it with a cast, so each one returns null when the host is missing or
 * does not implement that interface.
 */
using ESRI.ArcGIS.ArcCatalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using OBVOZO.ArcGIS.SMapConverter.Internal;

namespace OBVOZO.ArcGIS.SMapConverter
{
    internal static class ArcCatalog
    {
        private static IApplication s_app;
        public static IApplication Application
        {
            get
            {
                // Only a non-null result is cached, so while no IGxApplication hook is registered
                // the lookup is retried on every access.
                if (s_app == null)
                {
                    s_app = AddInStartupObject.GetHook<IGxApplication>() as IApplication;
                }
                return s_app;
            }
        }

        public static IDocument Document
        {
            get
            {
                if (Application != null)
                {
                    return Application.Document;
                }
                return null;
            }
        }

        public static IGxApplication ThisApplication
        {
            get
            {
                // The `as` cast yields null rather than throwing when Application is null or is
                // not an IGxApplication.
                return Application as IGxApplication;
            }
        }

        public static IDockableWindowManager DockableWindowManager
        {
            get
            {
                return Application as IDockableWindowManager;
            }
        }

        // -------------------------------------------------------------------------------------
        // Document イベントでイベントハンドラを登録すると、アドイン無効時に ArcGIS クライアントが
        // クラッシュする問題の対处
        // -------------------------------------------------------------------------------------
        private static IGxDocumentEvents_Event s_docEvent;
        public static IGxDocumentEvents_Event Events
        {
            get
            {
                // Each read overwrites the static field, so the most recently returned event
                // source stays referenced for as long as the class is loaded.
                s_docEvent = Document as IGxDocumentEvents_Event;
                return s_docEvent;
            }
        }
    }
}
