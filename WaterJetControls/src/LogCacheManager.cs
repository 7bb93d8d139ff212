/*
 * Fans each logged item out to a list of caches on the UI thread. Initialize hooks the log
 * callback and initializes every cache registered so far, so AddCache calls belong before it.
 * CaseLog queues each item to the application dispatcher, where AddLog passes it to each cache in
 * list order. Dispose unhooks the callback and uninitializes the caches.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.LogService;

namespace WaterJetControls
{
    public class LogCacheManager : IDisposable
    {
        public List<LogCacheBase> LogCaches = new List<LogCacheBase>();

        public void Initialize()
        {
            // Removing first keeps Initialize from registering the callback twice.
            Log.LogItemCallBack -= CaseLog;
            Log.LogItemCallBack += CaseLog;
            LogCaches.ForEach(o =>
            {
                o.Initialize();
            });
        }

        public void AddCache(LogCacheBase item)
        {
            LogCaches.Add(item);
        }

        private void CaseLog(LogItem item)
        {
            Application.Current.Dispatcher.BeginInvoke(new SendOrPostCallback(AddLog), item);
        }

        protected virtual void AddLog(object item)
        {
            var li = (LogItem)item;
            LogCaches.ForEach(o =>{
                o.UpdateLog(li);
            });
        }

        private bool disposed;
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    Log.LogItemCallBack -= CaseLog;
                    LogCaches.ForEach(o=> {
                        o.UnInitialize();
                    });
                }
                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
