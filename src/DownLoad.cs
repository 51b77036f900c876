/*
 * Wraps one WebClient so a caller can start an asynchronous download to a file or to memory, watch
 * percentage progress, and receive one DownloadDone callback per finished transfer. Both start
 * methods share the same client, so only one transfer runs at a time. Both completion handlers end
 * in DownloadDone: memory downloads pass the bytes, file downloads pass an empty array, and
 * cancelled or failed transfers pass null.
 */
using System;
using System.ComponentModel;
using System.Net;

namespace TALLEVIO
{
    public class DownLoad
    {
        /// <summary>
        /// Created once in the constructor and reused for every transfer; its event-based
        /// completions drive DownloadDone.
        /// </summary>
        WebClient                   mWebClient;

        

        //EventHandler
        public event Action<byte[]>    DownloadDone;
        public event Action<int>       DownloadProgress;

        public byte[] DownloadedData { get; private set; }

        public DownLoad()
        {
            DownloadedData              = null;
            // Handlers are attached once here, so every later transfer on this client reports
            // through the same three methods.
            mWebClient                  = new WebClient();
            mWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(mWebClient_DownloadFileCompleted);
            mWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(mWebClient_DownloadProgressChanged);
            mWebClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(mWebClient_DownloadDataCompleted);
        }
        //
        public Boolean              StartDownloadingFirmware_ToFile(String pUrl, String filePathName)
        {
            try
            {

                Uri url = new Uri(pUrl);
                // This is a process-wide setting, applied before each request so every HTTPS
                // connection may negotiate any of the three listed TLS versions.
                System.Net.ServicePointManager.SecurityProtocol   = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                // Returns false once the transfer has started. A malformed URL, or a start while
                // the client is still busy, throws, and the method then returns true without any
                // DownloadDone call.
                mWebClient.DownloadFileAsync(url, filePathName);

            }
            catch
            {
                return true;
            }

            return false;
        }
        public Boolean              StartDownloadingData_ToMemory(String pUrl)
        {
            try
            {
                Uri url                                          = new Uri(pUrl);
                System.Net.ServicePointManager.SecurityProtocol  = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                mWebClient.DownloadDataAsync(url);

            }
            catch(Exception)
            {
                return true;
            }
            return false;
        }

        //
        public bool IsBusy
        {
            get 
            {
                return mWebClient.IsBusy;
            }
        }
        public void StopIfBusy()
        {
            if(IsBusy)
            {
                // Cancellation still raises the completion event with Cancelled set, so
                // subscribers get DownloadDone(null) rather than silence.
                mWebClient.CancelAsync();
            }
        }

        #region============= 본내용 =============
        void mWebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (null != DownloadProgress)
                DownloadProgress(e.ProgressPercentage);
        }


        void mWebClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // Reading e.Result throws when the transfer failed, so the catch turns any error into
            // null data.
            try
            {
                if (e.Cancelled == false)
                {
                    DownloadedData = e.Result;
                }
                else
                {
                    DownloadedData = null;
                }

            }
            catch (Exception)
            {
                DownloadedData = null;
            }

            if (null != DownloadDone)
                DownloadDone(DownloadedData);
        }
        

        void mWebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The file is already on disk, so an empty array marks success and null marks a
            // cancelled or failed transfer.
            if (null != DownloadDone)
                DownloadDone((e.Cancelled || e.Error != null) ? null : new byte[0]);
        }
        #endregion
    }
}
