/*
 * Acts as the add-in's startup entry point and keeps a single shared registry of host hook
 * objects. The first Initialize call makes its instance the static singleton and starts the hook
 * list. Later calls only add hooks not already present to that same list. GetHook searches the
 * list for the first hook of a requested interface, and the ArcMap and ArcCatalog helpers use it
 * to find their host application. Shutdown clears the singleton, after which GetHook returns null.
 * Those helpers keep any application they have already cached.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;

namespace OBVOZO.ArcGIS.SMapConverter.Internal
{
    /// <summary>
    /// Add-in 用のフレームワークです。
    /// </summary>
    [StartupObject]
    [DebuggerNonUserCode]
    public sealed class AddInStartupObject : AddInEntryPoint
    {
        /// <summary>
        /// AddInEntryPoint より初期化されます。
        /// 初回呼び出し時は AddInStartupObject のインスタンスを作成し、
        /// 複数回呼び出した場合は実装したインターフェースの駆動元情報を登録します。
        /// </summary>
        /// <param name="hook">駆動元のインスタンス。</param>
        /// <returns>作成された AddInStartupObject のインスタンス。失敗時にはnull値</returns>
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool Initialize(object hook)
        {
            // True only when no singleton exists yet. That happens on the first call, or on the
            // first call after Shutdown.
            bool instanceCreated = (_sAddInHostManager == null);
            if (instanceCreated)
            {
                _sAddInHostManager = this;
                m_addinHooks = new List<object>();
                m_addinHooks.Add(hook);
            }
            else
            {
                // Contains uses equality, so the same hook passed twice is stored once, and the
                // list keeps first-registration order.
                if (!_sAddInHostManager.m_addinHooks.Contains(hook))
                {
                    _sAddInHostManager.m_addinHooks.Add(hook);
                }
            }

            return instanceCreated;
        }


        /// <summary>
        /// Add-in 用の終了処理です。
        /// ArcGIS Desktop アセンブリがアンロードされる前に呼ばれます。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        protected override void Shutdown()
        {
            // Both values are cleared so that a later Initialize starts a fresh registry.
            _sAddInHostManager = null;
            m_addinHooks = null;
        }


        /// <summary>
        /// Add-in 用のインスタンス。
        /// </summary>
        private static AddInStartupObject _sAddInHostManager;

        /// <summary>
        /// RTI 情報を格納するコレクションです。
        /// </summary>
        private List<object> m_addinHooks;


        /// <summary>
        /// 指定された型に一致する Add-in のメインインスタンスを返します。
        /// </summary>
        /// <typeparam name="T">受け取る型</typeparam>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal static T GetHook<T>() where T : class
        {
            if (_sAddInHostManager != null)
            {
                // Returns the earliest registered hook that is a T. It returns null when there is
                // no singleton or no hook matches.
                foreach (object hook in _sAddInHostManager.m_addinHooks)
                {
                    if (hook is T)
                    {
                        return hook as T;
                    }
                }
            }
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public AddInStartupObject()
        {
        }

        public static AddInStartupObject GetThis()
        {
            // Returns null before the first Initialize and after Shutdown.
            return _sAddInHostManager;
        }
    }

}
