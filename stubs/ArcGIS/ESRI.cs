// ArcGIS Desktop の代替（スタブ）です。ArcObjects はここでは入手できないため、
// src/ が使う ESRI.ArcGIS.* の型と、src/ が呼ぶメンバーだけを持ちます。
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// ホストが最初に作成するクラスを示します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
    }

    /// <summary>
    /// アドインの起動オブジェクトの基底クラスです。
    /// </summary>
    public abstract class AddInEntryPoint
    {
        protected virtual bool Initialize(object hook)
        {
            return false;
        }

        protected virtual void Shutdown()
        {
        }

        internal bool CallInitialize(object hook)
        {
            return Initialize(hook);
        }

        internal void CallShutdown()
        {
            Shutdown();
        }
    }

    /// <summary>
    /// ツールバーのボタンになるアドインの基底クラスです。
    /// </summary>
    public abstract class Button
    {
        private bool m_enabled = true;

        public bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
            }
        }

        protected virtual void OnClick()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        internal void CallClick()
        {
            OnClick();
        }

        internal void CallUpdate()
        {
            OnUpdate();
        }
    }
}

namespace ESRI.ArcGIS.Framework
{
    public interface IApplication
    {
        IDocument Document { get; }

        object FindExtensionByCLSID(UID extensionCLSID);
    }

    /// <summary>
    /// IDocument and the interfaces after it are empty in this stub, whereas their ArcObjects
    /// counterparts declare members, such as the document events of IDocumentEvents_Event.
    /// </summary>
    public interface IDocument
    {
    }

    public interface IDockableWindowManager
    {
    }

    public interface IDocumentEvents_Event
    {
    }
}

namespace ESRI.ArcGIS.CatalogUI
{
    public interface IGxApplication
    {
    }
}

namespace ESRI.ArcGIS.ArcCatalog
{
    public interface IGxDocumentEvents_Event
    {
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxApplication
    {
    }

    public interface IMxDocument
    {
    }
}

namespace ESRI.ArcGIS.Editor
{
    public interface IEditor
    {
        IApplication Parent { get; }
    }
}

namespace ESRI.ArcGIS.esriSystem
{
    public interface UID
    {
        object Value { get; set; }
    }

    public class UIDClass : UID
    {
        private object m_value;

        public object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }
    }
}
