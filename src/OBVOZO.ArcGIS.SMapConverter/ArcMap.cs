/*
 * Gives the add-in static access to the host ArcMap application and to views of it: its document,
 * its IMxApplication and IDockableWindowManager interfaces, its document events and the editor
 * extension. The application is resolved once and cached. First it looks for an IMxApplication
 * hook registered with AddInStartupObject. If none is found, it falls back to the parent of a
 * registered IEditor hook. The other properties cast from that cached application and return null
 * when it is absent or lacks the interface.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using OBVOZO.ArcGIS.SMapConverter.Internal;

namespace OBVOZO.ArcGIS.SMapConverter
{
    internal static class ArcMap
    {
        private static IApplication s_app = null;
        public static IApplication Application
        {
            get
            {
                if (s_app == null)
                {
                    s_app = AddInStartupObject.GetHook<IMxApplication>() as IApplication;
                    // This fallback covers a session where the only registered hook is the editor,
                    // whose Parent is the owning application.
                    if (s_app == null)
                    {
                        IEditor editor = AddInStartupObject.GetHook<IEditor>();
                        if (editor != null)
                        {
                            s_app = editor.Parent;
                        }
                    }
                }
                // If neither hook is registered yet, nothing is cached and the next read searches
                // again.
                return s_app;
            }
        }

        public static IMxDocument Document
        {
            get
            {
                if (Application != null)
                {
                    return Application.Document as IMxDocument;
                }
                return null;
            }
        }

        public static IMxApplication ThisApplication
        {
            get
            {
                return Application as IMxApplication;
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
        private static IDocumentEvents_Event s_docEvent;
        public static IDocumentEvents_Event Events
        {
            get
            {
                // The field is reassigned on every read, keeping the latest event source
                // referenced by the class.
                s_docEvent = Document as IDocumentEvents_Event;
                return s_docEvent;
            }
        }

        public static IEditor Editor
        {
            get
            {
                // Builds a UID from the editor's ProgID and asks the application for that
                // extension. Unlike Document, this does not check Application for null, so it
                // requires a resolved application.
                UID id = new UIDClass();
                id.Value = "esriEditor.Editor";
                return Application.FindExtensionByCLSID(id) as IEditor;
            }
        }
    }
}
