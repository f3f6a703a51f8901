// Stand-in for the client program's common services (O.Common.*, not available): the service
// registry that the host fills, the log, background calls, the client exception, the designer check
// and the skin colours.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace O.Common.GlobalContext
{
    /// <summary>
    /// The registry of the host's services; the host registers them at start.
    /// </summary>
    public static class GContext
    {
        private static readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static T Get<T>()
        {
            lock (_services)
            {
                return (T)_services[typeof(T)];
            }
        }

        public static void Register<T>(T service)
        {
            lock (_services)
            {
                _services[typeof(T)] = service;
            }
        }
    }

    public interface ILogManager
    {
        void LogCache_Warn(string module, string text);
    }

    public class ConsoleLogManager : ILogManager
    {
        public void LogCache_Warn(string module, string text)
        {
            Console.WriteLine("WARN [" + module + "] " + text);
        }
    }
}

namespace O.Common.Thread
{
    public class AsyncContext
    {
    }

    /// <summary>
    /// Runs calls on background threads; an exception thrown by a call goes to the handler given
    /// at construction.
    /// </summary>
    public class AsyncManager
    {
        private readonly Action<Exception> _onFail;
        private readonly List<Delegate> _running = new List<Delegate>();

        public AsyncManager(Action<Exception> onFail)
        {
            _onFail = onFail;
        }

        /// <summary>
        /// True while a call of that method runs.
        /// </summary>
        public bool IsRunning<T>(Action<AsyncContext, T> method)
        {
            lock (_running)
            {
                return _running.Contains(method);
            }
        }

        public void BeginInvoke<T>(Action<AsyncContext, T> method, T arg)
        {
            lock (_running)
            {
                _running.Add(method);
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    method(new AsyncContext(), arg);
                }
                catch (Exception ex)
                {
                    _onFail(ex);
                }
                finally
                {
                    lock (_running)
                    {
                        _running.Remove(method);
                    }
                }
            });
        }

        /// <summary>
        /// Hands a result to the view, which moves it to its own thread.
        /// </summary>
        public void CallView<T>(Action<T> viewMethod, T arg)
        {
            viewMethod(arg);
        }
    }
}

namespace O.Common.Public
{
    /// <summary>
    /// An error for the user: the message is shown, the detail or inner exception explains it.
    /// </summary>
    public class OException : Exception
    {
        public OException(string message, string detail, bool isClientMessage)
            : base(message)
        {
            Detail = detail;
        }

        public OException(string message, Exception innerException, bool isClientMessage)
            : base(message, innerException)
        {
        }

        public string Detail { get; }
    }

    public static class FormHelper
    {
        /// <summary>
        /// True only while a designer hosts the control.
        /// </summary>
        public static bool IsDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }
    }
}

namespace O.Common.Skin
{
    public class OSkinManager
    {
        public enum ColorSetEnum { SplitterColor, 灰蓝色_淡 }
    }
}
